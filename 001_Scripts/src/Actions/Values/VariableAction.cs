using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// A value action that also targets a separate variable, _variable.
    /// </summary>
    public abstract class VariableAction : ValueAction
    {
        [SerializeField]
        private Variable _variable;
        public Variable variable
        {
            get { return _variable; }
        }
    }
}

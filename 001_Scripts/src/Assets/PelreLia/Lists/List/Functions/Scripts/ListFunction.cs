using UnityEngine;
namespace PelreLia {
    /// <summary>
    /// Base class for functions that returns a value.
    /// </summary>
    public abstract class ListFunction : ListAction {
        /// <summary>
        /// Protected so subclasses write their result into it; output only has a getter.
        /// </summary>
        [SerializeField]
        protected Variable _output;
        /// <summary>
        /// Gets the <see cref="Variable"/> that represents the output of this function.
        /// </summary>
        public Variable output { get { return _output; } }
    }
}

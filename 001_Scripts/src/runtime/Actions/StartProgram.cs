/*
 * Restarts a Program by calling its Execute method. The program is read from _targetVar, with the
 * serialized _target used as the fallback; a null result or a result that is not a Program does
 * nothing.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Restarts the specified Program.")]
    [Help("es",
        "Reinicia el programa (Program) especificado.")]
    public sealed class StartProgram : Action
    {
        [SerializeField] Program _target;
        [SerializeField] Variable _targetVar;

        protected override void OnExecute()
        {
            Execute(VariableExt.GetValue(_targetVar, _target) as Program);
        }

        /// <summary>
        /// Static entry point, so code can restart a program without going through an action
        /// instance.
        /// </summary>
        public static void Execute(Program program)
        {
            if (program == null)
                return;

            program.Execute();
        }
    }
}

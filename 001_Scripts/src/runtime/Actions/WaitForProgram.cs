/*
 * Waits until a chosen Program finishes. The program is read from _programVar, with the serialized
 * _program as the fallback. OnSetup keeps it only while it is executing and is not the program
 * that owns this action; otherwise finished reports true at once.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Waits for the specified Program to finish.")]
    [Help("es",
        "Espera hasta que el programa (Program) especificado termine.")]
    public sealed class WaitForProgram : TimeAction
    {
        [SerializeField] Program _program;
        [SerializeField] Variable _programVar;

        /// <summary>
        /// Set in OnSetup and cleared when the wait ends. A null value means there is nothing to
        /// wait for.
        /// </summary>
        Program _runningProgram;

        public Program program
        {
            get { return VariableExt.GetValue(_programVar, _program) as Program; }
        }

        protected override void OnSetup()
        {
            _runningProgram = program;

            if (_runningProgram != null)
            {
                // A program that is not executing, or the program containing this action, is
                // dropped, so the wait ends immediately.
                if (!_runningProgram.executing || _runningProgram == ActionUtils.GetProgram(this))
                {
                    _runningProgram = null;
                }
            }
        }

        public override bool finished
        {
            get
            {
                if (_runningProgram == null)
                    return true;

                // Clearing the field makes later checks return true without asking the program
                // again, even if it is started once more.
                if (_runningProgram.finished)
                {
                    _runningProgram = null;
                    return true;
                }
                return false;
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

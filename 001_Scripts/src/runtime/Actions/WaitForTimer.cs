/*
 * Waits until a Timer expires. The timer is read from _targetVar, with the serialized _target as
 * the fallback.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Waits the specified Timer for expiration.")]
    [Help("es",
        "Espera hasta que el Timer especificado haya terminado.")]
    public sealed class WaitForTimer : Action
    {
        [SerializeField] Timer _target;
        [SerializeField] Variable _targetVar;

        bool _finished;

        public Timer timer
        {
            get { return VariableExt.GetValue(_targetVar, _target) as Timer; }
        }

        public override bool finished
        {
            // Finishes at once if _finished was set at load or no timer resolves; otherwise the
            // result follows timer.expired on each check.
            get { return _finished || timer == null || timer.expired; }
        }

        protected override void OnReset()
        {
            // On reset, the default target is the Timer on the same GameObject, if there is one.
            _target = gameObject.GetComponent<Timer>();
        }

        protected override void OnLoad()
        {
            // Outside play mode the wait counts as already finished. In play mode, a wait inside
            // an ephemeral program also finishes immediately.
            _finished = !Application.isPlaying;

            if (!_finished)
            {
                Program program = ActionUtils.GetProgram(this);
                _finished |= program != null && program.ephemeral;
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

/*
 * Stops a Timer read from _targetVar, with the serialized _target as the fallback. The work is
 * done in a static Execute that other code can also call.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Stops the specified Timer.")]
    [Help("es",
        "Detiene el temporizador Timer especificado.")]
    public sealed class StopTimer : Action
    {
        [SerializeField] Timer _target;
        [SerializeField] Variable _targetVar;

        protected override void OnExecute()
        {
            Timer timer = VariableExt.GetValue(_targetVar, _target) as Timer;
            Execute(timer);
        }

        /// <summary>
        /// A null timer is ignored; otherwise Stop is called with false.
        /// </summary>
        public static void Execute(Timer timer)
        {
            if (timer != null)
            {
                timer.Stop(false);
            }
        }

        /// <summary>
        /// When delegated, this action is skipped instead of run.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

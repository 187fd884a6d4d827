/*
 * Cross-fades an Animator on layer 0 into a named state. The four properties resolve the Animator,
 * state name, duration and restart flag through their Variable fields. OnExecute passes them to
 * the static Execute, which other code can also call directly with plain values.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets the state of an animator.
    /// </summary>
    [AddComponentMenu("")]
    [Help("es", "Cambia el estado del Animator especificado.")]
    [Help("en", "Changes the state of the specified Animator.")]
    public sealed class SetAnimatorState : Action
    {
        #region Privates

        [SerializeField] private Animator _target = default(Animator);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private string _state = default(string);
        [SerializeField] private Variable _stateVar = default(Variable);
        [SerializeField] private float _transitionDuration = default(float);
        [SerializeField] private Variable _transitionDurationVar = default(Variable);
        [SerializeField] private bool _restart = default(bool);
        [SerializeField] private Variable _restartVar = default(Variable);

        #endregion

        #region Properties

        public Animator animator
        {
            get { return _targetVar.GetComponent<Animator>(_target); }
        }

        public string state
        {
            get { return _stateVar.GetValue(_state); }
        }

        public float transitionDuration
        {
            get { return _transitionDurationVar.GetValue(_transitionDuration); }
        }

        public bool restart
        {
            get { return _restartVar.GetValue(_restart); }
        }
        #endregion

        #region Protected

        protected override void OnExecute()
        {
            Execute(animator, state, transitionDuration, restart);
        }

        #endregion

        #region Public

        public static void Execute(Animator animator, string state, float transitionDuration, bool restart)
        {
            if (animator == null) { return; }
            // Without restart, a layer-0 state that already matches the name is left running. For
            // example, in "Run" with state "Run" and restart false nothing happens, while restart
            // true fades into "Run" again.
            if (!restart && animator.GetCurrentAnimatorStateInfo(0).IsName(state)) { return; }
            // Layer 0 and a time offset of 0 are fixed. The duration goes to CrossFade's
            // normalized-duration parameter, not a time in seconds.
            animator.CrossFade(state, transitionDuration, 0, 0);
        }

        #endregion
    }
}

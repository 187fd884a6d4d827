/*
 * Checks whether a State, read through its Variable, is or is not the current state of the
 * StateMachine that contains it. The static Evaluate lets other code run the same test without
 * this component.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates the specified State.
    /// </summary>
    [Help(Lang.EN, "Evaluates the specified State.")]
    [Help(Lang.ES, "Evalúa el estado (State) especificado.")]
    [AddComponentMenu("")]
    public sealed class CurrentStateCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Comparison _comparison;

        [SerializeField]
        private State _state;

        [SerializeField]
        private Variable _stateVar;

        // Public properties

        public State state
        {
            // Cast with as, so a value that is not a State gives null.
            get { return _stateVar.GetValue(_state) as State; }
        }
        // Public enums

        public enum Comparison
        {
            Is,
            IsNot
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            return Evaluate(_comparison, state);
        }

        public static bool Evaluate(Comparison comparison, State state)
        {
            // A null state makes both Is and IsNot false.
            if (state == null)
            {
                return false;
            }

            // A State whose container is not a StateMachine also makes both comparisons false, so
            // IsNot holds only when a real machine is found.
            StateMachine stateMachine = state.container as StateMachine;

            if (stateMachine == null)
            {
                return false;
            }

            switch (comparison)
            {
                case Comparison.Is:
                    return stateMachine.currentState == state;
                case Comparison.IsNot:
                    return stateMachine.currentState != state;
            }

            return false;
        }
    }
}

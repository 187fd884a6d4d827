/*
 * Checks whether the name of the Animator's current state on layer 0 matches a given name, with
 * both the Animator and the name read through their Variables.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates the state of the specified Animator component.
    /// </summary>
    [Help(Lang.EN, "Evaluates the state of the specified Animator component.")]
    [Help(Lang.ES, "Evalúa el estado del componente Animator especificado.")]
    [AddComponentMenu("")]
    public sealed class AnimatorStateCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Animator _animator;

        [SerializeField]
        private Variable _animatorVar;

        [SerializeField]
        private Comparison _comparison;

        [SerializeField]
        private string _state;

        [SerializeField]
        private Variable _stateVar;

        // Internal enums

        public enum Comparison
        {
            IsEqualTo, IsNotEqualTo
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            // The Variable's value is cast with as, so a value that is not an Animator becomes
            // null.
            Animator animator = _animatorVar.GetValue(_animator) as Animator;

            // With no Animator both comparisons return false, IsNotEqualTo included.
            if (animator == null)
            {
                return false;
            }

            switch (_comparison)
            {
                case Comparison.IsEqualTo:
                    // Only layer 0 is checked. During a transition the current state is still the
                    // source state.
                    return animator.GetCurrentAnimatorStateInfo(0).IsName(_stateVar.GetValue(_state));
                case Comparison.IsNotEqualTo:
                    return !animator.GetCurrentAnimatorStateInfo(0).IsName(_stateVar.GetValue(_state));
            }

            return false;
        }
    }
}

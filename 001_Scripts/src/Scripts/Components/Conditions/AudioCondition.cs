/*
 * Reports whether the shared AudioController instance is muted, reading its mute flag fresh on
 * each evaluation so a toggle made at runtime is seen right away.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates general audio properties.
    /// </summary>
    [Help(Lang.EN, "Evaluates general audio properties.")]
    [Help(Lang.ES, "Evalúa propiedades generales de audio.")]
    [AddComponentMenu("")]
    public sealed class AudioCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Comparison _comparison;

        // Internal enums

        public enum Comparison
        {
            IsMuted, IsNotMuted
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            switch (_comparison)
            {
                case Comparison.IsMuted:
                    return AudioController.instance.mute;
                case Comparison.IsNotMuted:
                    // The negated case is the exact opposite of IsMuted, with no extra check.
                    return !AudioController.instance.mute;
            }

            // Reached only for a Comparison value outside the listed cases.
            return false;
        }
    }
}

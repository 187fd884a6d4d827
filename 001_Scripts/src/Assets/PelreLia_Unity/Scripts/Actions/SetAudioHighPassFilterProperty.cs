/*
 * Sets cutoffFrequency or highpassResonanceQ on an AudioHighPassFilter. The filter is resolved
 * through _targetVar with _target as the argument, and the action returns early on null. Otherwise
 * the float field paired with _property is passed to _valueVar.GetValue and the result is
 * assigned.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an audio high-pass filter property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioHighPassFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioHighPassFilter especificado.")]
    public sealed class SetAudioHighPassFilterProperty : Action
    {
        #region Enums

        /// <summary>
        /// Two members, each with one float field and one case. The default is CutoffFrequency.
        /// </summary>
        public enum Property
        {
            CutoffFrequency,
            HighpassResonanceQ
        }

        #endregion

        #region Private

        [SerializeField] private AudioHighPassFilter _target = default(AudioHighPassFilter);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = default(Property);

        /// <summary>
        /// Only the field named by _property is read, so _highpassResonanceQValue is ignored while
        /// the cutoff is selected.
        /// </summary>
        [SerializeField] private float _cutoffFrequencyValue = default(float);
        [SerializeField] private float _highpassResonanceQValue = default(float);

        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // Leaves _target null when no AudioHighPassFilter is on this GameObject.
            _target = gameObject.GetComponent<AudioHighPassFilter>();
        }

        protected override void OnExecute()
        {
            AudioHighPassFilter target = _targetVar.GetComponent<AudioHighPassFilter>(_target);
            if (target == null) { return; }
            switch (_property)
            {
                case Property.CutoffFrequency:
                    target.cutoffFrequency = _valueVar.GetValue(_cutoffFrequencyValue);
                    break;
                case Property.HighpassResonanceQ:
                    target.highpassResonanceQ = _valueVar.GetValue(_highpassResonanceQValue);
                    break;
            }
        }

        #endregion
    }
}

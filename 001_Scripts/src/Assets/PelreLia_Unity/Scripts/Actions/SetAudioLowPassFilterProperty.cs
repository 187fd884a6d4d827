/*
 * Sets one of three AudioLowPassFilter properties. The filter is resolved from _targetVar with
 * _target as the argument, and a null result ends execution. The case picked by _property sends
 * its paired field through _valueVar.GetValue and assigns the result. The curve is passed as an
 * AnimationCurve argument and the other two as floats.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an audio low-pass filter property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioLowPassFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioLowPassFilter especificado.")]
    public sealed class SetAudioLowPassFilterProperty : Action
    {
        #region Enums

        /// <summary>
        /// The default member is CustomCutoffCurve, the only non-float property here.
        /// </summary>
        public enum Property
        {
            CustomCutoffCurve,
            CutoffFrequency,
            LowpassResonanceQ
        }

        #endregion

        #region Private

        [SerializeField] private AudioLowPassFilter _target = default(AudioLowPassFilter);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = default(Property);

        /// <summary>
        /// Only the field paired with _property is read per run. For example, CutoffFrequency uses
        /// _cutoffFrequencyValue and ignores the curve.
        /// </summary>
        [SerializeField] private AnimationCurve _customCutoffCurveValue = default(AnimationCurve);
        [SerializeField] private float _cutoffFrequencyValue = default(float);
        [SerializeField] private float _lowpassResonanceQValue = default(float);

        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // Null when this GameObject has no AudioLowPassFilter.
            _target = gameObject.GetComponent<AudioLowPassFilter>();
        }

        protected override void OnExecute()
        {
            AudioLowPassFilter target = _targetVar.GetComponent<AudioLowPassFilter>(_target);
            if (target == null) { return; }
            switch (_property)
            {
                case Property.CustomCutoffCurve:
                    target.customCutoffCurve = _valueVar.GetValue(_customCutoffCurveValue);
                    break;
                case Property.CutoffFrequency:
                    target.cutoffFrequency = _valueVar.GetValue(_cutoffFrequencyValue);
                    break;
                case Property.LowpassResonanceQ:
                    target.lowpassResonanceQ = _valueVar.GetValue(_lowpassResonanceQValue);
                    break;
            }
        }

        #endregion
    }
}

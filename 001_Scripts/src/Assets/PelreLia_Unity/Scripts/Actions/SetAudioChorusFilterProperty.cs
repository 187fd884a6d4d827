/*
 * Writes one chosen float property of an AudioChorusFilter when the action executes. The filter is
 * resolved from _targetVar with _target as the argument, and execution stops on null. _property
 * selects the case, which passes its paired float field to _valueVar.GetValue and assigns the
 * result to the filter.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an audio chorus filter property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioChorusFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioChorusFilter especificado.")]
    public sealed class SetAudioChorusFilterProperty : Action
    {
        #region Enums

        /// <summary>
        /// Seven members, each with a float field and a case in OnExecute. WetMix1 to WetMix3 map
        /// to wetMix1, wetMix2 and wetMix3.
        /// </summary>
        public enum Property
        {
            Delay,
            Depth,
            DryMix,
            Rate,
            WetMix1,
            WetMix2,
            WetMix3
        }

        #endregion

        #region Private

        [SerializeField] private AudioChorusFilter _target = default(AudioChorusFilter);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = default(Property);

        /// <summary>
        /// Only the field paired with _property is read. For example, _property = Rate with
        /// _rateValue 0.8 hands 0.8 to GetValue and writes the result to rate, leaving the other
        /// fields unused.
        /// </summary>
        [SerializeField] private float _delayValue = default(float);
        [SerializeField] private float _depthValue = default(float);
        [SerializeField] private float _dryMixValue = default(float);
        [SerializeField] private float _rateValue = default(float);
        [SerializeField] private float _wetMix1Value = default(float);
        [SerializeField] private float _wetMix2Value = default(float);
        [SerializeField] private float _wetMix3Value = default(float);

        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // Pre-fills _target from this GameObject, and leaves it null if there is no
            // AudioChorusFilter.
            _target = gameObject.GetComponent<AudioChorusFilter>();
        }

        protected override void OnExecute()
        {
            AudioChorusFilter target = _targetVar.GetComponent<AudioChorusFilter>(_target);
            // A missing filter makes the action do nothing rather than throw.
            if (target == null) { return; }
            switch (_property)
            {
                case Property.Delay:
                    target.delay = _valueVar.GetValue(_delayValue);
                    break;
                case Property.Depth:
                    target.depth = _valueVar.GetValue(_depthValue);
                    break;
                case Property.DryMix:
                    target.dryMix = _valueVar.GetValue(_dryMixValue);
                    break;
                case Property.Rate:
                    target.rate = _valueVar.GetValue(_rateValue);
                    break;
                case Property.WetMix1:
                    target.wetMix1 = _valueVar.GetValue(_wetMix1Value);
                    break;
                case Property.WetMix2:
                    target.wetMix2 = _valueVar.GetValue(_wetMix2Value);
                    break;
                case Property.WetMix3:
                    target.wetMix3 = _valueVar.GetValue(_wetMix3Value);
                    break;
            }
        }

        #endregion
    }
}

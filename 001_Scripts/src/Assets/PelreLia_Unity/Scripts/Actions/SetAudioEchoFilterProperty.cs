/*
 * Writes one of four AudioEchoFilter properties chosen by _property. The filter comes from
 * _targetVar with _target as the argument, and a null result skips the action. Otherwise the
 * selected case passes its paired float field through _valueVar.GetValue and assigns the result.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an audio echo filter property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioEchoFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioEchoFilter especificado.")]
    public sealed class SetAudioEchoFilterProperty : Action
    {
        #region Enums

        /// <summary>
        /// Four members, each with a float value field and a case in OnExecute. default(Property)
        /// is DecayRatio.
        /// </summary>
        public enum Property
        {
            DecayRatio,
            Delay,
            DryMix,
            WetMix
        }

        #endregion

        #region Private

        [SerializeField] private AudioEchoFilter _target = default(AudioEchoFilter);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = default(Property);

        /// <summary>
        /// Read only when _property names them. For example, _property = Delay uses _delayValue and
        /// ignores the decay, dry and wet mix fields.
        /// </summary>
        [SerializeField] private float _decayRatioValue = default(float);
        [SerializeField] private float _delayValue = default(float);
        [SerializeField] private float _dryMixValue = default(float);
        [SerializeField] private float _wetMixValue = default(float);

        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // Fills _target from this GameObject, or leaves it null when there is no
            // AudioEchoFilter.
            _target = gameObject.GetComponent<AudioEchoFilter>();
        }

        protected override void OnExecute()
        {
            AudioEchoFilter target = _targetVar.GetComponent<AudioEchoFilter>(_target);
            if (target == null) { return; }
            switch (_property)
            {
                case Property.DecayRatio:
                    target.decayRatio = _valueVar.GetValue(_decayRatioValue);
                    break;
                case Property.Delay:
                    target.delay = _valueVar.GetValue(_delayValue);
                    break;
                case Property.DryMix:
                    target.dryMix = _valueVar.GetValue(_dryMixValue);
                    break;
                case Property.WetMix:
                    target.wetMix = _valueVar.GetValue(_wetMixValue);
                    break;
            }
        }

        #endregion
    }
}

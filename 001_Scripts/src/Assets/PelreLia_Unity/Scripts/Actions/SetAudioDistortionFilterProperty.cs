/*
 * Sets distortionLevel on an AudioDistortionFilter that is resolved through _targetVar with
 * _target as the argument, and skips when none is found. The value comes from _valueVar.GetValue
 * given _distortionLevelValue.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an audio distortion filter property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad del componente AudioDistortionFilter especificado.")]
    [Help("en", "Sets a property of the specified AudioDistortionFilter component.")]
    public sealed class SetAudioDistortionFilterProperty : Action
    {
        #region Enums

        /// <summary>
        /// Has a single member, so the switch in OnExecute has one case, and _property defaults to
        /// DistortionLevel.
        /// </summary>
        public enum Property
        {
            DistortionLevel
        }

        #endregion

        #region Private

        [SerializeField] private AudioDistortionFilter _target = default(AudioDistortionFilter);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = Property.DistortionLevel;
        [SerializeField] private float _distortionLevelValue = default(float);

        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // GetComponent leaves _target null when the GameObject has no AudioDistortionFilter.
            _target = gameObject.GetComponent<AudioDistortionFilter>();
        }

        protected override void OnExecute()
        {
            AudioDistortionFilter target = _targetVar.GetComponent<AudioDistortionFilter>(_target);
            // Without a resolved filter the action returns before reading any value.
            if (target == null) { return; }
            switch (_property)
            {
                case Property.DistortionLevel:
                    target.distortionLevel = _valueVar.GetValue(_distortionLevelValue);
                    break;
            }
        }

       #endregion
    }
}

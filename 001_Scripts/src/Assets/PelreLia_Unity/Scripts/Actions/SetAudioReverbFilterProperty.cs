/*
 * Writes one chosen property of an AudioReverbFilter when the action executes. The filter is
 * resolved through _targetVar with _target as the argument, and execution stops on null. _property
 * selects a switch case that passes its paired serialized field to _valueVar.GetValue and assigns
 * the result. Most properties are floats, while ReverbPreset goes through a System.Enum round
 * trip.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an audio reverb filter property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioReverbFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioReverbFilter especificado.")]
    public sealed class SetAudioReverbFilterProperty : Action
    {
        #region Enums

        /// <summary>
        /// Selects both the filter property written and the value field OnExecute reads; the
        /// default is DecayHFRatio. A new member needs its own case, because the switch has no
        /// default and an unmatched member writes nothing.
        /// </summary>
        public enum Property
        {
            DecayHFRatio,
            DecayTime,
            Density,
            Diffusion,
            DryLevel,
            HfReference,
            LfReference,
            ReflectionsDelay,
            ReflectionsLevel,
            ReverbDelay,
            ReverbLevel,
            ReverbPreset,
            Room,
            RoomHF,
            RoomLF,
            RoomRolloff
        }

        #endregion

        #region Private

        /// <summary>
        /// Inspector reference, pre-filled by OnReset and passed to _targetVar.GetComponent when
        /// resolving the filter.
        /// </summary>
        [SerializeField] private AudioReverbFilter _target = default(AudioReverbFilter);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = default(Property);

        /// <summary>
        /// Value fields are paired with Property members by name, and fields that do not match
        /// _property are not read. For example, _property = DecayTime with _decayTimeValue 1.5
        /// passes 1.5 to GetValue and writes the result to decayTime, leaving the other filter
        /// properties as they were.
        /// </summary>
        [SerializeField] private float _decayHFRatioValue = default(float);
        [SerializeField] private float _decayTimeValue = default(float);
        [SerializeField] private float _densityValue = default(float);
        [SerializeField] private float _diffusionValue = default(float);
        [SerializeField] private float _dryLevelValue = default(float);
        [SerializeField] private float _hfReferenceValue = default(float);
        [SerializeField] private float _lfReferenceValue = default(float);
        [SerializeField] private float _reflectionsDelayValue = default(float);
        [SerializeField] private float _reflectionsLevelValue = default(float);
        [SerializeField] private float _reverbDelayValue = default(float);
        [SerializeField] private float _reverbLevelValue = default(float);
        /// <summary>
        /// An AudioReverbPreset rather than a float; it is read only through the Enum path in
        /// OnExecute.
        /// </summary>
        [SerializeField] private AudioReverbPreset _reverbPresetValue = default(AudioReverbPreset);
        [SerializeField] private float _roomValue = default(float);
        [SerializeField] private float _roomHFValue = default(float);
        [SerializeField] private float _roomLFValue = default(float);
        [SerializeField] private float _roomRolloffValue = default(float);

        /// <summary>
        /// Supplies the value in each writing case, called with that case's field as the argument.
        /// </summary>
        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // GetComponent leaves _target null when this GameObject has no AudioReverbFilter.
            _target = gameObject.GetComponent<AudioReverbFilter>();
        }

        protected override void OnExecute()
        {
            AudioReverbFilter target = _targetVar.GetComponent<AudioReverbFilter>(_target);
            // A null filter ends the action before any value is read.
            if (target == null) { return; }
            switch (_property)
            {
                case Property.DecayHFRatio:
                    target.decayHFRatio = _valueVar.GetValue(_decayHFRatioValue);
                    break;
                case Property.DecayTime:
                    target.decayTime = _valueVar.GetValue(_decayTimeValue);
                    break;
                case Property.Density:
                    target.density = _valueVar.GetValue(_densityValue);
                    break;
                case Property.Diffusion:
                    target.diffusion = _valueVar.GetValue(_diffusionValue);
                    break;
                case Property.DryLevel:
                    target.dryLevel = _valueVar.GetValue(_dryLevelValue);
                    break;
                case Property.HfReference:
                    target.hfReference = _valueVar.GetValue(_hfReferenceValue);
                    break;
                case Property.LfReference:
                    target.lfReference = _valueVar.GetValue(_lfReferenceValue);
                    break;
                case Property.ReflectionsDelay:
                    target.reflectionsDelay = _valueVar.GetValue(_reflectionsDelayValue);
                    break;
                case Property.ReflectionsLevel:
                    target.reflectionsLevel = _valueVar.GetValue(_reflectionsLevelValue);
                    break;
                case Property.ReverbDelay:
                    target.reverbDelay = _valueVar.GetValue(_reverbDelayValue);
                    break;
                case Property.ReverbLevel:
                    target.reverbLevel = _valueVar.GetValue(_reverbLevelValue);
                    break;
                case Property.ReverbPreset:
                    // Boxes the preset as System.Enum to reach the Enum overload of GetValue, then
                    // unboxes the result to AudioReverbPreset through object.
                    target.reverbPreset = (AudioReverbPreset)(object)_valueVar.GetValue((System.Enum)_reverbPresetValue);
                    break;
                case Property.Room:
                    target.room = _valueVar.GetValue(_roomValue);
                    break;
                case Property.RoomHF:
                    target.roomHF = _valueVar.GetValue(_roomHFValue);
                    break;
                case Property.RoomLF:
                    target.roomLF = _valueVar.GetValue(_roomLFValue);
                    break;
                case Property.RoomRolloff:
                    break;
            }
        }

        #endregion
    }
}

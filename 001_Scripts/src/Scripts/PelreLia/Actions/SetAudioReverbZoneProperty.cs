/*
 * Changes one setting of an AudioReverbZone each time the action executes. OnExecute resolves the
 * zone through _targetVar, handing it the inspector-assigned _target, and stops if nothing
 * resolves. A switch on _property then writes one zone member from _valueVar.GetValue, which is
 * given the serialized value field of matching type. OnReset seeds _target from the action's own
 * GameObject.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioReverbZone component.")]
    [Help("es", "Modifica una propiedad del componente AudioReverbZone especificado.")]
    public sealed class SetAudioReverbZoneProperty : Action
    {
        /// <summary>
        /// Picks the zone member that OnExecute writes. Unity saves _property by its integer
        /// position, so reordering or inserting names would change what existing saved actions set.
        /// </summary>
        public enum Property
        {
            DecayHFRatio,
            DecayTime,
            Density,
            Diffusion,
            HFReference,
            LFReference,
            MaxDistance,
            MinDistance,
            Reflections,
            ReflectionsDelay,
            Reverb,
            ReverbDelay,
            ReverbPreset,
            Room,
            RoomHF,
            RoomLF,
            RoomRolloffFactor
        }

        /// <summary>
        /// _target is handed to _targetVar to resolve the zone actually changed. _valueVar likewise
        /// receives whichever value field below matches _property.
        /// </summary>
        [SerializeField] private AudioReverbZone _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _valueVar;

        /// <summary>
        /// One value per property, typed like the zone member it feeds. Times, ratios and distances
        /// are floats, Reflections, Reverb and the Room values are ints, and the preset is an
        /// AudioReverbPreset. One execution reads at most the field matching _property.
        /// </summary>
        [SerializeField] private float _decayHFRatioValue;
        [SerializeField] private float _decayTimeValue;
        [SerializeField] private float _densityValue;
        [SerializeField] private float _diffusionValue;
        [SerializeField] private float _HFReferenceValue;
        [SerializeField] private float _LFReferenceValue;
        [SerializeField] private float _maxDistanceValue;
        [SerializeField] private float _minDistanceValue;
        [SerializeField] private int _reflectionsValue;
        [SerializeField] private float _reflectionsDelayValue;
        [SerializeField] private int _reverbValue;
        [SerializeField] private float _reverbDelayValue;
        [SerializeField] private AudioReverbPreset _reverbPresetValue;
        [SerializeField] private int _roomValue;
        [SerializeField] private int _roomHFValue;
        [SerializeField] private int _roomLFValue;
        [SerializeField] private float _roomRolloffFactorValue;

        /// <summary>
        /// Points _target at an AudioReverbZone on this action's own GameObject. GetComponent
        /// yields null when there is none, which leaves the target empty.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<AudioReverbZone>();
        }

        protected override void OnExecute()
        {
            AudioReverbZone obj = _targetVar.GetComponent<AudioReverbZone>(_target);
            // A missing zone is not treated as an error: the action returns without changing
            // anything.
            if (obj == null) return;

            switch (_property)
            {
                case Property.DecayHFRatio:
                obj.decayHFRatio = _valueVar.GetValue(_decayHFRatioValue);
                break;

                case Property.DecayTime:
                obj.decayTime = _valueVar.GetValue(_decayTimeValue);
                break;

                case Property.Density:
                obj.density = _valueVar.GetValue(_densityValue);
                break;

                case Property.Diffusion:
                obj.diffusion = _valueVar.GetValue(_diffusionValue);
                break;

                case Property.HFReference:
                obj.HFReference = _valueVar.GetValue(_HFReferenceValue);
                break;

                case Property.LFReference:
                obj.LFReference = _valueVar.GetValue(_LFReferenceValue);
                break;

                case Property.MaxDistance:
                obj.maxDistance = _valueVar.GetValue(_maxDistanceValue);
                break;

                case Property.MinDistance:
                obj.minDistance = _valueVar.GetValue(_minDistanceValue);
                break;

                // Reflections, Reverb and the three Room members are integers, so these cases read
                // the int value fields.
                case Property.Reflections:
                obj.reflections = _valueVar.GetValue(_reflectionsValue);
                break;

                case Property.ReflectionsDelay:
                obj.reflectionsDelay = _valueVar.GetValue(_reflectionsDelayValue);
                break;

                case Property.Reverb:
                obj.reverb = _valueVar.GetValue(_reverbValue);
                break;

                case Property.ReverbDelay:
                obj.reverbDelay = _valueVar.GetValue(_reverbDelayValue);
                break;

                case Property.ReverbPreset:
                // Enums go through the System.Enum overload of GetValue. The preset is boxed on
                // the way in and cast back to AudioReverbPreset on the way out.
                obj.reverbPreset = (AudioReverbPreset)_valueVar.GetValue((System.Enum)_reverbPresetValue);
                break;

                case Property.Room:
                obj.room = _valueVar.GetValue(_roomValue);
                break;

                case Property.RoomHF:
                obj.roomHF = _valueVar.GetValue(_roomHFValue);
                break;

                case Property.RoomLF:
                obj.roomLF = _valueVar.GetValue(_roomLFValue);
                break;

                case Property.RoomRolloffFactor:
                break;
            }
        }
    }
}

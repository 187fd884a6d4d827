/*
 * Writes one chosen property of an AudioSource each time the action executes. OnExecute resolves
 * the source through _targetVar, handing it the serialized _target, and returns if nothing
 * resolves. A switch on _property then assigns at most one member from _valueVar.GetValue, given
 * the matching typed inspector field. Bool, float and int members pass straight through. The clip
 * is converted with an as-cast, and enum members go through the System.Enum overload and are cast
 * back. OnReset fills _target from the action's own GameObject.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad del componente AudioSource especificado.")]
    [Help("en", "Sets a property of the specified AudioSource component.")]
    public sealed class SetAudioSourceProperty : Action
    {
        /// <summary>
        /// Names offered in the inspector. Unity stores _property as the integer position, so
        /// reordering or inserting entries changes which property existing saved actions set.
        /// </summary>
        public enum Property
        {
            BypassEffects,
            BypassListenerEffects,
            BypassReverbZones,
            Clip,
            DopplerLevel,
            IgnoreListenerPause,
            IgnoreListenerVolume,
            Loop,
            MaxDistance,
            MinDistance,
            Mute,
            PanStereo,
            PanLevel,
            Pitch,
            PlayOnAwake,
            Priority,
            ReverbZoneMix,
            RolloffMode,
            SpatialBlend,
            Spatialize,
            Spread,
            Time,
            TimeSamples,
            VelocityUpdateMode,
            Volume
        }

        [SerializeField] private AudioSource _target;
        /// <summary>
        /// Mute is the default selection, so a newly added action writes obj.mute from _muteValue
        /// until another property is chosen.
        /// </summary>
        [SerializeField] private Property _property = Property.Mute;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Variable _valueVar;

        /// <summary>
        /// Value fields, one per handled property, each typed like the AudioSource member it feeds.
        /// _timeValue is a playback position in seconds, while _timeSamplesValue is the same kind
        /// of position counted in samples.
        /// </summary>
        [SerializeField] private bool _bypassEffectsValue;
        [SerializeField] private bool _bypassListenerEffectsValue;
        [SerializeField] private bool _bypassReverbZonesValue;
        [SerializeField] private AudioClip _clipValue;
        [SerializeField] private float _dopplerLevelValue;
        [SerializeField] private bool _ignoreListenerPauseValue;
        [SerializeField] private bool _ignoreListenerVolumeValue;
        [SerializeField] private bool _loopValue;
        [SerializeField] private float _maxDistanceValue;
        [SerializeField] private float _minDistanceValue;
        [SerializeField] private bool _muteValue;
        [SerializeField] private float _pitchValue;
        [SerializeField] private bool _playOnAwakeValue;
        [SerializeField] private int _priorityValue;
        [SerializeField] private AudioRolloffMode _rolloffModeValue;
        [SerializeField] private float _spreadValue;
        [SerializeField] private float _timeValue;
        [SerializeField] private int _timeSamplesValue;
        [SerializeField] private AudioVelocityUpdateMode _velocityUpdateModeValue;
        [SerializeField] private float _volumeValue;

        /// <summary>
        /// Points _target at an AudioSource on this action's own GameObject. The result is null
        /// when the GameObject has none.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<AudioSource>();
        }

        protected override void OnExecute()
        {
            // _targetVar receives _target and yields the source to modify. A null result ends the
            // action with no change.
            AudioSource obj = _targetVar.GetComponent<AudioSource>(_target);
            if (obj == null) return;

            switch (_property)
            {
                case Property.BypassEffects: obj.bypassEffects = _valueVar.GetValue(_bypassEffectsValue); break;
                case Property.BypassListenerEffects: obj.bypassListenerEffects = _valueVar.GetValue(_bypassListenerEffectsValue); break;
                case Property.BypassReverbZones: obj.bypassReverbZones = _valueVar.GetValue(_bypassReverbZonesValue); break;
                // The result is cast with as, so a value that is not an AudioClip becomes null and
                // clears the source's clip instead of throwing.
                case Property.Clip: obj.clip = _valueVar.GetValue(_clipValue) as AudioClip; break;
                case Property.DopplerLevel: obj.dopplerLevel = _valueVar.GetValue(_dopplerLevelValue); break;
                case Property.IgnoreListenerPause: obj.ignoreListenerPause = _valueVar.GetValue(_ignoreListenerPauseValue); break;
                case Property.IgnoreListenerVolume: obj.ignoreListenerVolume = _valueVar.GetValue(_ignoreListenerVolumeValue); break;
                case Property.Loop: obj.loop = _valueVar.GetValue(_loopValue); break;
                case Property.MaxDistance: obj.maxDistance = _valueVar.GetValue(_maxDistanceValue); break;
                case Property.MinDistance: obj.minDistance = _valueVar.GetValue(_minDistanceValue); break;
                case Property.Mute: obj.mute = _valueVar.GetValue(_muteValue); break;
                case Property.Pitch: obj.pitch = _valueVar.GetValue(_pitchValue); break;
                case Property.PlayOnAwake: obj.playOnAwake = _valueVar.GetValue(_playOnAwakeValue); break;
                case Property.Priority: obj.priority = _valueVar.GetValue(_priorityValue); break;
                // Enum members are boxed to System.Enum to use that GetValue overload, and the
                // result is cast back to the concrete enum. The same steps are used for
                // VelocityUpdateMode below.
                case Property.RolloffMode: obj.rolloffMode = (AudioRolloffMode)_valueVar.GetValue((System.Enum)_rolloffModeValue); break;
                case Property.Spread: obj.spread = _valueVar.GetValue(_spreadValue); break;
                // Both time and timeSamples move the playback position of the current clip, one in
                // seconds and one in samples.
                case Property.Time: obj.time = _valueVar.GetValue(_timeValue); break;
                case Property.TimeSamples: obj.timeSamples = _valueVar.GetValue(_timeSamplesValue); break;
                case Property.VelocityUpdateMode: obj.velocityUpdateMode = (AudioVelocityUpdateMode)_valueVar.GetValue((System.Enum)_velocityUpdateModeValue); break;
                case Property.Volume: obj.volume = _valueVar.GetValue(_volumeValue); break;
            }
        }
    }
}

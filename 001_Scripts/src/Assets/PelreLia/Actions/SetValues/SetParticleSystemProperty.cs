/*
 * Writes one chosen property of a ParticleSystem. The target is resolved through _targetVar, and
 * _property selects which property to write. Each property has its own serialized value field. The
 * one value Variable, _valueVar, is read with the matching field as its argument, so a single
 * Variable slot can serve any of the properties. Most writes go through the main or emission
 * module. Random seed and time are set on the ParticleSystem itself.
 */
namespace PelreLia
{
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad del componente ParticleSystem especificado.")]
    [Help("en", "Sets a property of the specified ParticleSystem.")]
    public sealed class SetParticleSystemProperty : Action
    {
        public enum Property
        {
            EmissionRate,
            EmissionEnabled,
            GravityModifier,
            Loop,
            MaxParticles,
            PlaybackSpeed,
            PlayOnAwake,
            RandomSeed,
            SimulationSpace,
            StartColor,
            StartDelay,
            StartLifetime,
            StartRotation,
            StartSize,
            StartSpeed,
            Time,
            EmissionType,
        }

        [SerializeField] private ParticleSystem _target;
        [SerializeField] private Variable _targetVar;

        [SerializeField] private Property _property;

        /// <summary>
        /// Only the field that matches _property is read on execute. The rest keep whatever the
        /// inspector last stored.
        /// </summary>
        [SerializeField] private float _emissionRateValue;
        [SerializeField] private bool _enableEmissionValue;
        [SerializeField] private float _gravityModifierValue;
        [SerializeField] private bool _loopValue;
        [SerializeField] private int _maxParticlesValue;
        [SerializeField] private float _playbackSpeedValue;
        [SerializeField] private bool _playOnAwakeValue;
        [SerializeField] private int _randomSeedValue;
        [SerializeField] private ParticleSystemSimulationSpace _simulationSpaceValue;
        [SerializeField] private Color _startColorValue;
        [SerializeField] private float _startDelayValue;
        [SerializeField] private float _startLifetimeValue;
        [SerializeField] private float _startRotationValue;
        [SerializeField] private float _startSizeValue;
        [SerializeField] private float _startSpeedValue;
        [SerializeField] private float _timeValue;
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            // On reset, the target defaults to a ParticleSystem on this same GameObject, if there
            // is one.
            _target = gameObject.GetComponent<ParticleSystem>();
        }

        protected override void OnExecute()
        {
            // The serialized _target is passed to _targetVar.GetComponent, which yields the
            // ParticleSystem used. A null result ends execution without any change.
            var target = _targetVar.GetComponent<ParticleSystem>(_target);

            if (target == null)
            {
                return;
            }

            // main and emission are Unity module structs. Setting a property on the local copy
            // writes straight through to the particle system, so nothing has to be assigned back.
            ParticleSystem.EmissionModule emission;
            var main = target.main;
            switch (_property)
            {
                case Property.EmissionRate:
                    emission = target.emission;
                    // The single float becomes a constant MinMaxCurve. Any curve or random range
                    // previously set on the emission rate is replaced.
                    emission.rateOverTime = new ParticleSystem.MinMaxCurve(_valueVar.GetValue(_emissionRateValue));
                    break;
                case Property.EmissionEnabled:
                    emission = target.emission;
                    emission.enabled = _valueVar.GetValue(_enableEmissionValue);
                    break;
                case Property.GravityModifier:
                    // The explicit casts turn a plain float into a constant MinMaxCurve, or a
                    // Color into a solid MinMaxGradient. For example, 0.5 gives a fixed gravity
                    // modifier of 0.5 for every particle.
                    main.gravityModifier = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_gravityModifierValue);
                    break;
                case Property.Loop:
                    main.loop = _valueVar.GetValue(_loopValue);
                    break;
                case Property.MaxParticles:
                    main.maxParticles = _valueVar.GetValue(_maxParticlesValue);
                    break;
                case Property.PlaybackSpeed:
                    main.simulationSpeed = _valueVar.GetValue(_playbackSpeedValue);
                    break;
                case Property.PlayOnAwake:
                    main.playOnAwake = _valueVar.GetValue(_playOnAwakeValue);
                    break;
                case Property.RandomSeed:
                    // The int is converted to uint unchecked, so a negative seed wraps around. For
                    // example, -1 becomes 4294967295.
                    target.randomSeed = (uint)_valueVar.GetValue(_randomSeedValue);
                    break;
                case Property.SimulationSpace:
                    main.simulationSpace = (ParticleSystemSimulationSpace)_valueVar.GetValue(_simulationSpaceValue);
                    break;
                case Property.StartColor:
                    main.startColor = (ParticleSystem.MinMaxGradient)_valueVar.GetValue(_startColorValue);
                    break;
                case Property.StartDelay:
                    main.startDelay = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startDelayValue);
                    break;
                case Property.StartLifetime:
                    main.startLifetime = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startLifetimeValue);
                    break;
                case Property.StartRotation:
                    main.startRotation = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startRotationValue);
                    break;
                case Property.StartSize:
                    main.startSize = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startSizeValue);
                    break;
                case Property.StartSpeed:
                    main.startSpeed = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startSpeedValue);
                    break;
                case Property.Time:
                    // Setting time moves the system's playback position to that number of seconds.
                    target.time = _valueVar.GetValue(_timeValue);
                    break;
            }
        }
    }
}

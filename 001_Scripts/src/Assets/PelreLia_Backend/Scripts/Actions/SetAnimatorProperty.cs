/*
 * Writes one chosen Animator property when the action executes. The Animator is resolved through
 * _targetVar, with the serialized _target passed in, and execution stops quietly if that yields
 * null. _property picks a switch case. That case passes its own serialized value field to
 * _valueVar.GetValue and assigns the result to the matching Animator property. Object references
 * go through the UnityEngine.Object overload and are narrowed with as, while enums go through
 * System.Enum and are unboxed back.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an animator property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified Animator component.")]
    [Help("es", "Modifica una propiedad del componente Animator especificado.")]
    public sealed class SetAnimatorProperty : Action
    {
        #region Enums

        /// <summary>
        /// Selects which Animator property OnExecute writes, and so which value field below is
        /// read. A new member needs its own case in OnExecute, because the switch has no default
        /// and an unmatched member leaves the Animator unchanged.
        /// </summary>
        public enum Property
        {
            ApplyRootMotion,
            Avatar,
            BodyPosition,
            BodyRotation,
            CullingMode,
            FeetPivotActive,
            FireEvents,
            LayersAffectMassCenter,
            LinearVelocityBlending,
            LogWarnings,
            PlaybackTime,
            RecorderStartTime,
            RecorderStopTime,
            RootPosition,
            RootRotation,
            RuntimeAnimatorController,
            Speed,
            StabilizeFeet,
            UpdateMode
        }

        #endregion

        #region Private

        /// <summary>
        /// Inspector reference. OnReset fills it from the same GameObject, and it is handed to
        /// _targetVar.GetComponent when the target is resolved.
        /// </summary>
        [SerializeField] private Animator _target = default(Animator);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = default(Property);

        /// <summary>
        /// One value field per property, typed like the Animator property it feeds. Only the field
        /// paired with _property is passed to GetValue; the others stay serialized but unused for
        /// that run.
        /// </summary>
        [SerializeField] private bool _applyRootMotionValue = default(bool);
        [SerializeField] private Avatar _avatarValue = default(Avatar);
        [SerializeField] private Vector3 _bodyPositionValue = default(Vector3);
        [SerializeField] private Quaternion _bodyRotationValue = default(Quaternion);
        [SerializeField] private AnimatorCullingMode _cullingModeValue = default(AnimatorCullingMode);
        [SerializeField] private float _feetPivotActiveValue = default(float);
        [SerializeField] private bool _fireEventsValue = default(bool);
        [SerializeField] private bool _layersAffectMassCenterValue = default(bool);
        [SerializeField] private bool _logWarningsValue = default(bool);
        [SerializeField] private float _playbackTimeValue = default(float);
        [SerializeField] private float _recorderStartTimeValue = default(float);
        [SerializeField] private float _recorderStopTimeValue = default(float);
        [SerializeField] private Vector3 _rootPositionValue = default(Vector3);
        [SerializeField] private Quaternion _rootRotationValue = default(Quaternion);
        [SerializeField] private RuntimeAnimatorController _runtimeAnimatorControllerValue = default(RuntimeAnimatorController);
        [SerializeField] private float _speedValue = default(float);
        [SerializeField] private bool _stabilizeFeetValue = default(bool);
        [SerializeField] private AnimatorUpdateMode _updateModeValue = default(AnimatorUpdateMode);

        /// <summary>
        /// Every case calls GetValue on this with the selected value field as the argument and
        /// assigns what comes back.
        /// </summary>
        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // GetComponent yields null when the GameObject has no Animator, so _target can still
            // be empty after this.
            _target = gameObject.GetComponent<Animator>();
        }

        protected override void OnExecute()
        {
            // The Animator written to is the one returned here, not _target directly.
            Animator target = _targetVar.GetComponent<Animator>(_target);
            // A null target ends the action before the switch, so nothing is read from _valueVar.
            if (target == null) { return; }
            switch (_property)
            {
                case Property.ApplyRootMotion:
                    target.applyRootMotion = _valueVar.GetValue(_applyRootMotionValue);
                    break;
                case Property.Avatar:
                    // The cast to UnityEngine.Object picks the object overload of GetValue. as
                    // Avatar then turns a result of any other type into null, which is assigned to
                    // avatar instead of throwing.
                    target.avatar = _valueVar.GetValue((UnityEngine.Object)_avatarValue) as Avatar;
                    break;
                case Property.BodyPosition:
                    target.bodyPosition = _valueVar.GetValue(_bodyPositionValue);
                    break;
                case Property.BodyRotation:
                    target.bodyRotation = _valueVar.GetValue(_bodyRotationValue);
                    break;
                case Property.CullingMode:
                    // The Enum cast boxes the serialized mode so the Enum overload of GetValue
                    // runs. The (object) step then lets the result be unboxed to
                    // AnimatorCullingMode.
                    target.cullingMode = (AnimatorCullingMode)(object)_valueVar.GetValue((Enum)_cullingModeValue);
                    break;
                case Property.FeetPivotActive:
                    target.feetPivotActive = _valueVar.GetValue(_feetPivotActiveValue);
                    break;
                case Property.FireEvents:
                    target.fireEvents = _valueVar.GetValue(_fireEventsValue);
                    break;
                case Property.LayersAffectMassCenter:
                    target.layersAffectMassCenter = _valueVar.GetValue(_layersAffectMassCenterValue);
                    break;
                case Property.LogWarnings:
                    target.logWarnings = _valueVar.GetValue(_logWarningsValue);
                    break;
                case Property.PlaybackTime:
                    target.playbackTime = _valueVar.GetValue(_playbackTimeValue);
                    break;
                case Property.RecorderStartTime:
                    target.recorderStartTime = _valueVar.GetValue(_recorderStartTimeValue);
                    break;
                case Property.RecorderStopTime:
                    target.recorderStopTime = _valueVar.GetValue(_recorderStopTimeValue);
                    break;
                case Property.RootPosition:
                    target.rootPosition = _valueVar.GetValue(_rootPositionValue);
                    break;
                case Property.RootRotation:
                    target.rootRotation = _valueVar.GetValue(_rootRotationValue);
                    break;
                case Property.RuntimeAnimatorController:
                    // Same pattern as Avatar: a result that is not a RuntimeAnimatorController
                    // becomes null and is assigned as such.
                    target.runtimeAnimatorController = _valueVar.GetValue((UnityEngine.Object)_runtimeAnimatorControllerValue) as RuntimeAnimatorController;
                    break;
                case Property.Speed:
                    target.speed = _valueVar.GetValue(_speedValue);
                    break;
                case Property.StabilizeFeet:
                    target.stabilizeFeet = _valueVar.GetValue(_stabilizeFeetValue);
                    break;
                case Property.UpdateMode:
                    target.updateMode = (AnimatorUpdateMode)(object)_valueVar.GetValue((Enum)_updateModeValue);
                    break;
            }
        }

        #endregion
    }
}

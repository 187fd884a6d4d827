/*
 * Writes one chosen property of a CharacterController when the action runs. OnReset picks the
 * controller on the same GameObject. OnExecute asks _targetVar.GetComponent for the controller,
 * handing it _target, and returns if that yields null. Unlike the camera action, each property has
 * its own serialized value field, so changing _property never reuses another property's stored
 * value.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Sets a property of the specified CharacterController.")]
    [Help("es", "Modifica una propiedad del componente CharacterController especificado.")]
    [AddComponentMenu("")]
    public sealed class SetCharacterControllerProperty : Action
    {
        #region Properties
        /// <summary>
        /// Each member maps to the CharacterController or inherited Collider property with the same
        /// name in the OnExecute switch.
        /// </summary>
        public enum Property
        {
            Center,
            ContactOffset,
            DetectCollisions,
            Enabled,
            Height,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial,
            SlopeLimit,
            StepOffset,
            SkinWidth
        }
        #endregion

        #region Variables
        /// <summary>
        /// Default target from the inspector or OnReset. It is passed as the argument to
        /// _targetVar.GetComponent rather than used directly.
        /// </summary>
        [SerializeField] private CharacterController _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;
        [SerializeField] private Vector3 _centerValue;
        [SerializeField] private float _contactOffsetValue;
        [SerializeField] private bool _detectCollisionsValue;
        [SerializeField] private bool _enabledValue;
        [SerializeField] private float _heightValue;
        [SerializeField] private bool _isTriggerValue;
        [SerializeField] private PhysicMaterial _materialValue;
        [SerializeField] private float _radiusValue;
        [SerializeField] private PhysicMaterial _sharedMaterialValue;
        [SerializeField] private float _slopeLimitValue;
        [SerializeField] private float _stepOffsetValue;
        [SerializeField] private float _skinWidthValue;
        /// <summary>
        /// Every case passes its own value field to this variable's GetValue and assigns the
        /// result.
        /// </summary>
        [SerializeField] private Variable _valueVar;
        #endregion

        #region Methods
        protected override void OnReset()
        {
            // Yields null when this GameObject has no CharacterController. OnExecute then depends
            // only on what _targetVar.GetComponent returns.
            _target = gameObject.GetComponent<CharacterController>();
        }

        protected override void OnExecute()
        {
            // There is no direct-reference shortcut here. Resolution always goes through
            // _targetVar, with _target as the argument.
            CharacterController target = _targetVar.GetComponent<CharacterController>(_target);
            if(target == null) return;

            switch(_property)
            {
                case Property.Center:
                    // Center is relative to the controller's transform, not in world space.
                    target.center = _valueVar.GetValue(_centerValue);
                    break;
                case Property.ContactOffset:
                    target.contactOffset = _valueVar.GetValue(_contactOffsetValue);
                    break;
                case Property.DetectCollisions:
                    target.detectCollisions = _valueVar.GetValue(_detectCollisionsValue);
                    break;
                case Property.Enabled:
                    target.enabled = _valueVar.GetValue(_enabledValue);
                    break;
                case Property.Height:
                    target.height = _valueVar.GetValue(_heightValue);
                    break;
                case Property.IsTrigger:
                    target.isTrigger = _valueVar.GetValue(_isTriggerValue);
                    break;
                case Property.Material:
                    // The as cast yields null when the returned object is not a PhysicMaterial,
                    // and that null is assigned. SharedMaterial below behaves the same way.
                    target.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                    break;
                case Property.Radius:
                    target.radius = _valueVar.GetValue(_radiusValue);
                    break;
                case Property.SharedMaterial:
                    target.sharedMaterial = _valueVar.GetValue(_sharedMaterialValue) as PhysicMaterial;
                    break;
                case Property.SlopeLimit:
                    target.slopeLimit = _valueVar.GetValue(_slopeLimitValue);
                    break;
                case Property.StepOffset:
                    target.stepOffset = _valueVar.GetValue(_stepOffsetValue);
                    break;
                case Property.SkinWidth:
                    target.skinWidth = _valueVar.GetValue(_skinWidthValue);
                    break;
            }
        }
        #endregion
    }
}

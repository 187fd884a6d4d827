/*
 * Writes one selected property of a SurfaceEffector2D per execution. The target is resolved
 * through _targetVar, with the serialized _target as the argument. The new value comes from
 * _valueVar.GetValue, given the field that matches _property. OnReset fills _target from the same
 * GameObject.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified SurfaceEffector2D.")]
	[Help("es", "Modifica una propiedad del componente SurfaceEffector2D especificado.")]
    public sealed class SetSurfaceEffector2DProperty : Action
    {
        [SerializeField] private SurfaceEffector2D _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property  _property;
        [SerializeField] private LayerMask _colliderMaskValue;
        [SerializeField] private float _forceScaleValue;
        [SerializeField] private float _speedValue;
        [SerializeField] private float _speedVariationValue;
        [SerializeField] private bool  _useBounceValue;
        [SerializeField] private bool  _useColliderMaskValue;
        [SerializeField] private bool  _useContactForceValue;
        [SerializeField] private bool  _useFrictionValue;
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<SurfaceEffector2D>();
        }

        protected override void OnExecute()
        {
            var comp = _targetVar.GetComponent<SurfaceEffector2D>(_target);
            // A missing effector ends the action without any warning.
            if (comp == null) return;
            // A value with no matching case falls through and changes nothing.
            switch(_property)
            {
                // Each execution sets a single property, so changing the mask and turning on
                // UseColliderMask takes two separate runs of this action.
                case Property.ColliderMask: comp.colliderMask = _valueVar.GetValue(_colliderMaskValue); break;
                case Property.ForceScale: comp.forceScale = _valueVar.GetValue(_forceScaleValue); break;
                case Property.Speed: comp.speed = _valueVar.GetValue(_speedValue); break;
                case Property.SpeedVariation: comp.speedVariation = _valueVar.GetValue(_speedVariationValue); break;
                case Property.UseBounce: comp.useBounce = _valueVar.GetValue(_useBounceValue); break;
                case Property.UseColliderMask: comp.useColliderMask = _valueVar.GetValue(_useColliderMaskValue); break;
                case Property.UseContactForce: comp.useContactForce = _valueVar.GetValue(_useContactForceValue); break;
                case Property.UseFriction: comp.useFriction = _valueVar.GetValue(_useFrictionValue); break;
            }
        }

        /// <summary>
        /// The serialized _property stores a member's position, so new members go at the end to
        /// keep existing actions pointing at the same property.
        /// </summary>
        public enum Property
        {
            ColliderMask,
            ForceScale,
            Speed,
            SpeedVariation,
            UseBounce,
            UseColliderMask,
            UseContactForce,
            UseFriction
        }
    }
}

/*
 * Writes one chosen property of a PlatformEffector2D. The effector is resolved through _targetVar,
 * and the value comes from _valueVar read with the serialized field that matches _property. If no
 * effector is found, nothing is written.
 */
namespace PelreLia
{
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad del componente Platform especificado.")]
    [Help("en", "Sets a property of the specified Platform.")]
    public sealed class SetPlatformEffector2DProperty : Action
    {
        public enum Property
        {
            ColliderMask,
            SideAngleVariance,
            UseColliderMask,
            UseOneWay,
            UseSideBounce,
            UseSideFriction,
        }

        [SerializeField] private PlatformEffector2D _target;
        [SerializeField] private Variable _targetVar;

        [SerializeField] private Property _property;

        /// <summary>
        /// Each property has its own serialized field. Only the one selected by _property is read.
        /// </summary>
        [SerializeField] private LayerMask _colliderMaskValue;
        [SerializeField] private float _sideAngleVarianceValue;
        [SerializeField] private bool _useColliderMaskValue;
        [SerializeField] private bool _useOneWayValue;
        [SerializeField] private bool _useSideBounceValue;
        [SerializeField] private bool _useSideFrictionValue;
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            // On reset, the target defaults to a PlatformEffector2D on this GameObject, if there
            // is one.
            _target = gameObject.GetComponent<PlatformEffector2D>();
        }

        protected override void OnExecute()
        {
            var target = _targetVar.GetComponent<PlatformEffector2D>(_target);

            if (target == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.ColliderMask:
                    // The LayerMask is cast to its int bitmask before it is read, because
                    // colliderMask takes an int. For example, a mask holding layers 0 and 3 is 9.
                    target.colliderMask = _valueVar.GetValue((int)_colliderMaskValue);
                    break;
                case Property.SideAngleVariance:
                    // The SideAngleVariance choice writes the effector's sideArc, the angle of its
                    // side surfaces, in degrees.
                    target.sideArc = _valueVar.GetValue(_sideAngleVarianceValue);
                    break;
                case Property.UseColliderMask:
                    target.useColliderMask = _valueVar.GetValue(_useColliderMaskValue);
                    break;
                case Property.UseOneWay:
                    // useOneWay controls whether colliders can pass through the platform from one
                    // side.
                    target.useOneWay = _valueVar.GetValue(_useOneWayValue);
                    break;
                case Property.UseSideBounce:
                    target.useSideBounce = _valueVar.GetValue(_useSideBounceValue);
                    break;
                case Property.UseSideFriction:
                    target.useSideFriction = _valueVar.GetValue(_useSideFrictionValue);
                    break;
            }
        }
    }
}

/*
 * Writes one chosen property of a PointEffector2D, covering drag, force, selection modes and
 * collider masking. The target is resolved through _targetVar. The value comes from _valueVar read
 * with the serialized field that matches _property. If no target is found, execution returns
 * without writing anything.
 */
namespace PelreLia
{
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad del componente PointEffector2D especificado.")]
    [Help("en", "Sets a property of the specified PointEffector2D.")]
    public sealed class SetPointEffector2DProperty : Action
    {
        public enum Property
        {
            AngularDrag,
            ColliderMask,
            DistanceScale,
            Drag,
            ForceMagnitude,
            ForceMode,
            ForceSource,
            ForceTarget,
            ForceVariation,
            UseColliderMask,
        }

        [SerializeField] private PointEffector2D _target;
        [SerializeField] private Variable _targetVar;

        [SerializeField] private Property _property;

        [SerializeField] private float _angularDragValue;
        /// <summary>
        /// A LayerMask field lets the inspector show a layer picker. It is converted to an int
        /// bitmask when written.
        /// </summary>
        [SerializeField] private LayerMask _colliderMaskValue;
        [SerializeField] private float _distanceScaleValue;
        [SerializeField] private float _dragValue;
        [SerializeField] private float _forceMagnitudeValue;
        [SerializeField] private EffectorForceMode2D _forceModeValue;
        /// <summary>
        /// Force source and force target share the EffectorSelection2D type but keep separate
        /// fields, so each can hold its own choice.
        /// </summary>
        [SerializeField] private EffectorSelection2D _forceSourceValue;
        [SerializeField] private EffectorSelection2D _forceTargetValue;
        [SerializeField] private float _forceVariationValue;
        [SerializeField] private bool _useColliderMaskValue;
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            // On reset, the target defaults to a PointEffector2D on this GameObject, if there is
            // one.
            _target = gameObject.GetComponent<PointEffector2D>();
        }

        protected override void OnExecute()
        {
            var target = _targetVar.GetComponent<PointEffector2D>(_target);

            if (target == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.AngularDrag:
                    target.angularDrag = _valueVar.GetValue(_angularDragValue);
                    break;
                case Property.ColliderMask:
                    // Casting the LayerMask to int gives the raw bitmask that colliderMask takes.
                    // For example, layers 1 and 2 give 6.
                    target.colliderMask = _valueVar.GetValue((int)_colliderMaskValue);
                    break;
                case Property.DistanceScale:
                    target.distanceScale = _valueVar.GetValue(_distanceScaleValue);
                    break;
                case Property.Drag:
                    target.drag = _valueVar.GetValue(_dragValue);
                    break;
                case Property.ForceMagnitude:
                    // forceMagnitude is the strength of the effector's force. Its sign sets the
                    // direction relative to the chosen source.
                    target.forceMagnitude = _valueVar.GetValue(_forceMagnitudeValue);
                    break;
                case Property.ForceMode:
                    // Enum-typed properties are cast back from the value _valueVar returns. The
                    // same pattern applies to the source and target selections below.
                    target.forceMode = (EffectorForceMode2D)_valueVar.GetValue(_forceModeValue);
                    break;
                case Property.ForceSource:
                    target.forceSource = (EffectorSelection2D)_valueVar.GetValue(_forceSourceValue);
                    break;
                case Property.ForceTarget:
                    target.forceTarget = (EffectorSelection2D)_valueVar.GetValue(_forceTargetValue);
                    break;
                case Property.ForceVariation:
                    // forceVariation is passed through as-is.
                    target.forceVariation = _valueVar.GetValue(_forceVariationValue);
                    break;
                case Property.UseColliderMask:
                    target.useColliderMask = _valueVar.GetValue(_useColliderMaskValue);
                    break;
            }
        }
    }
}

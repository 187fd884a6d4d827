/*
 * Writes one chosen property of an AreaEffector2D when the action executes. The effector is
 * resolved through _targetVar with the serialized _target, and a null result ends execution.
 * _property selects a case that passes its paired value field to _valueVar.GetValue and assigns
 * the result. ForceTarget goes through a System.Enum round trip.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an area effector 2D property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad del componente AreaEffector2D especificado.")]
    [Help("en", "Sets a property of the specified AreaEffector2D component.")]
    public sealed class SetAreaEffector2DProperty : Action
    {
        #region Enums

        /// <summary>
        /// Picks both the effector property written and the value field read in OnExecute. The
        /// default is AngularDrag.
        /// </summary>
        public enum Property
        {
            AngularDrag,
            ColliderMask,
            Drag,
            ForceAngle,
            ForceMagnitude,
            ForceTarget,
            ForceVariation,
            UseColliderMask,
            UseGlobalAngle
        }

        #endregion

        #region Private

        [SerializeField] private AreaEffector2D _target = default(AreaEffector2D);
        [SerializeField] private Variable _targetVar = default(Variable);

        [SerializeField] private Property _property = default(Property);

        /// <summary>
        /// Value fields are matched one-to-one to Property members, and only the selected one is
        /// read.
        /// </summary>
        [SerializeField] private float _angularDragValue = default(float);
        [SerializeField] private LayerMask _colliderMaskValue = default(LayerMask);
        [SerializeField] private float _dragValue = default(float);
        [SerializeField] private float _forceAngleValue = default(float);
        [SerializeField] private float _forceMagnitudeValue = default(float);
        [SerializeField] private EffectorSelection2D _forceTargetValue = default(EffectorSelection2D);
        [SerializeField] private float _forceVariationValue = default(float);
        [SerializeField] private bool _useColliderMaskValue = default(bool);
        [SerializeField] private bool _useGlobalAngleValue = default(bool);

        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnReset()
        {
            // Leaves _target null when the GameObject has no AreaEffector2D.
            _target = gameObject.GetComponent<AreaEffector2D>();
        }

        protected override void OnExecute()
        {
            AreaEffector2D target = _targetVar.GetComponent<AreaEffector2D>(_target);
            // Nothing is written when the effector cannot be resolved.
            if (target == null) { return; }
            switch (_property)
            {
                case Property.AngularDrag:
                    target.angularDrag = _valueVar.GetValue(_angularDragValue);
                    break;
                case Property.ColliderMask:
                    // Casting the LayerMask to int selects the int overload of GetValue, and the
                    // int result fits colliderMask directly. The mask only filters colliders while
                    // useColliderMask is true.
                    target.colliderMask = _valueVar.GetValue((int)_colliderMaskValue);
                    break;
                case Property.Drag:
                    target.drag = _valueVar.GetValue(_dragValue);
                    break;
                case Property.ForceAngle:
                    // Whether this angle is read in world or local space depends on
                    // useGlobalAngle, which a separate run of this action must set.
                    target.forceAngle = _valueVar.GetValue(_forceAngleValue);
                    break;
                case Property.ForceMagnitude:
                    target.forceMagnitude = _valueVar.GetValue(_forceMagnitudeValue);
                    break;
                case Property.ForceTarget:
                    // The boxed enum goes through GetValue as System.Enum and is unboxed back to
                    // EffectorSelection2D.
                    target.forceTarget = (EffectorSelection2D)(object)_valueVar.GetValue((System.Enum)_forceTargetValue);
                    break;
                case Property.ForceVariation:
                    target.forceVariation = _valueVar.GetValue(_forceVariationValue);
                    break;
                case Property.UseColliderMask:
                    target.useColliderMask = _valueVar.GetValue(_useColliderMaskValue);
                    break;
                case Property.UseGlobalAngle:
                    target.useGlobalAngle = _valueVar.GetValue(_useGlobalAngleValue);
                    break;
            }
        }

        #endregion
    }
}

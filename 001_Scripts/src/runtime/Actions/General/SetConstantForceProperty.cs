/*
 * Writes one chosen setting of a 3D ConstantForce when the action executes. It follows the same
 * path as the 2D action: resolve the component through _targetVar with _target passed in, stop on
 * null, then assign the literal matching _property after passing it through _valueVar.GetValue.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Establece una propiedad del ConstantForce especificado.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified ConstantForce.")]
    [Help("es", "Modifica una propiedad del componente ConstantForce2D especificado.")]
    public sealed class SetConstantForceProperty : Action
    {
        [SerializeField]
        ConstantForce _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property;

        /// <summary>
        /// Four separate Vector3 literals, one per property, so each keeps its own value. Unlike
        /// the 2D form, torque here is a vector and also has a relative, local-space variant.
        /// </summary>
        [SerializeField]
        Vector3 _forceValue;

        [SerializeField]
        Vector3 _relativeForceValue;

        [SerializeField]
        Vector3 _relativeTorqueValue;

        [SerializeField]
        Vector3 _torqueValue;

        [SerializeField]
        Variable _valueVar;

        protected override void OnReset()
        {
            // Defaults the target to a ConstantForce on this action's own GameObject. If there is
            // none, the field is null and OnExecute returns early unless _targetVar's lookup
            // yields one.
            _target = gameObject.GetComponent<ConstantForce>();
        }

        protected override void OnExecute()
        {
            var obj = _targetVar.GetComponent<ConstantForce>(_target);
            if (obj == null)
            {
                return;
            }

            // A Property value with no case writes nothing.
            switch (_property)
            {
                case Property.Force:
                    obj.force = _valueVar.GetValue(_forceValue);
                    break;
                case Property.RelativeForce:
                    obj.relativeForce = _valueVar.GetValue(_relativeForceValue);
                    break;
                case Property.RelativeTorque:
                    obj.relativeTorque = _valueVar.GetValue(_relativeTorqueValue);
                    break;
                case Property.Torque:
                    obj.torque = _valueVar.GetValue(_torqueValue);
                    break;
            }
        }

        /// <summary>
        /// Propiedad del ConstantForce.
        /// </summary>
        public enum Property
        {
            Force,
            RelativeForce,
            RelativeTorque,
            Torque
        }
    }
}

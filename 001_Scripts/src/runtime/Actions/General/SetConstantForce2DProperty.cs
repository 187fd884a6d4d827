/*
 * Writes one chosen setting of a ConstantForce2D when the action executes. The target always comes
 * from _targetVar.GetComponent with _target passed in, and a null result ends the action. The
 * chosen Property then picks which serialized literal goes through _valueVar.GetValue before being
 * assigned.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Modifica una propiedad del componente ConstantForce2D especificado.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified ConstantForce2D.")]
    [Help("es", "Modifica una propiedad del componente ConstantForce2D especificado.")]
    public sealed class SetConstantForce2DProperty : Action
    {
        [SerializeField]
        ConstantForce2D _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property;

        /// <summary>
        /// Each property has its own literal field, so switching _property keeps the other values.
        /// Torque is a single float because 2D torque is a scalar.
        /// </summary>
        [SerializeField]
        Vector2 _forceValue;

        [SerializeField]
        Vector2 _relativeForceValue;

        [SerializeField]
        float _torqueValue;

        [SerializeField]
        Variable _valueVar;

        protected override void OnReset()
        {
            // Defaults the target to the ConstantForce2D on this action's own GameObject, or null
            // when there is none.
            _target = gameObject.GetComponent<ConstantForce2D>();
        }

        protected override void OnExecute()
        {
            var obj = _targetVar.GetComponent<ConstantForce2D>(_target);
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
                case Property.Torque:
                    obj.torque = _valueVar.GetValue(_torqueValue);
                    break;
            }
        }

        /// <summary>
        /// Propiedad del ConstantForce2D.
        /// </summary>
        public enum Property
        {
            Force,
            RelativeForce,
            Torque,
        }
    }
}

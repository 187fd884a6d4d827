/*
 * Writes one chosen property of a Rigidbody2D when the action executes. The body is resolved
 * through _targetVar.GetComponent with the serialized _target passed in; if that yields null,
 * nothing happens. The _property selector then picks exactly one member to assign. Each member has
 * its own dedicated serialized value field, which is handed to _valueVar.GetValue before
 * assignment. OnReset seeds _target with the Rigidbody2D on this action's own GameObject, so by
 * default the action works on its host.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets a property of the specified Rigidbody2D component.
    /// es=Modifica una propiedad del componente Rigidbody2D especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets a property of the specified Rigidbody2D component.")]
	[Help("es", "Modifica una propiedad del componente Rigidbody2D especificado.")]
	public sealed class SetRigidbody2DProperty : Action
	{
    public enum Property
    {
        AngularDrag,
        AngularVelocity,
        CenterOfMass,
        CollisionDetectionMode,
        Constraints,
        Drag,
        FreezeRotation,
        GravityScale,
        Inertia,
        Interpolation,
        IsKinematic,
        Mass,
        Position,
        Rotation,
        Simulated,
        SleepMode,
        Velocity
    }

		[SerializeField] private Rigidbody2D _target;
		[SerializeField] private Variable _targetVar;
		/// <summary>
		/// Selects which case of the switch in OnExecute runs; only the value field named after
		/// that property is read.
		/// </summary>
		[SerializeField] private Property _property;

		[SerializeField] private float _angularDragValue;
		[SerializeField] private float _angularVelocityValue;
		[SerializeField] private Vector2 _centerOfMassValue;
		[SerializeField] private CollisionDetectionMode2D _collisionDetectionModeValue;
		/// <summary>
		/// Stored as an int and cast to RigidbodyConstraints2D at assignment, so any combination of
		/// flag bits can be held, for example FreezePositionX combined with FreezeRotation.
		/// </summary>
		[SerializeField] private int _constraintsValue;
		[SerializeField] private float _dragValue;
		[SerializeField] private bool _freezeRotationValue;
		[SerializeField] private float _gravityScaleValue;
		[SerializeField] private float _inertiaValue;
		[SerializeField] private RigidbodyInterpolation2D _interpolationValue;
		[SerializeField] private bool _isKinematicValue;
		[SerializeField] private float _massValue;
		[SerializeField] private Vector2 _positionValue;
		[SerializeField] private float _rotationValue;
		[SerializeField] private bool _simulatedValue;
		[SerializeField] private RigidbodySleepMode2D _sleepModeValue;
		[SerializeField] private Vector2 _velocityValue;
		[SerializeField] private Variable _valueVar;

		protected override void OnReset()
		{
			// Runs when the component is reset. If the GameObject has no Rigidbody2D, _target
			// becomes null.
			_target = gameObject.GetComponent<Rigidbody2D>();
		}
    
		protected override void OnExecute()
		{
			// Resolution goes through _targetVar with _target passed as the argument. A null
			// result ends the action silently, so no property is written and the switch never sees
			// a null body.
			var rigidbody = _targetVar.GetComponent<Rigidbody2D>(_target);
      if (rigidbody == null) {
        return;
        }
      
			switch(_property)
			{
				case Property.AngularDrag: rigidbody.angularDrag = _valueVar.GetValue(_angularDragValue); break;
				case Property.AngularVelocity: rigidbody.angularVelocity = _valueVar.GetValue(_angularVelocityValue); break;
				case Property.CenterOfMass: rigidbody.centerOfMass = _valueVar.GetValue(_centerOfMassValue); break;
				// Enum-typed values are boxed as Enum to use the Enum overload of GetValue and
				// then cast back to the concrete type. Interpolation and SleepMode below follow
				// the same pattern.
				case Property.CollisionDetectionMode: rigidbody.collisionDetectionMode = (CollisionDetectionMode2D)_valueVar.GetValue((Enum)_collisionDetectionModeValue); break;
				// The int goes through the int overload of GetValue and is then reinterpreted as
				// the flag enum.
				case Property.Constraints: rigidbody.constraints = (RigidbodyConstraints2D)_valueVar.GetValue(_constraintsValue); break;
				case Property.Drag: rigidbody.drag = _valueVar.GetValue(_dragValue); break;
				case Property.FreezeRotation: rigidbody.freezeRotation = _valueVar.GetValue(_freezeRotationValue); break;
				case Property.GravityScale: rigidbody.gravityScale = _valueVar.GetValue(_gravityScaleValue); break;
				case Property.Inertia: rigidbody.inertia = _valueVar.GetValue(_inertiaValue); break;
				case Property.Interpolation: rigidbody.interpolation = (RigidbodyInterpolation2D)_valueVar.GetValue((Enum)_interpolationValue); break;
				case Property.IsKinematic: rigidbody.isKinematic = _valueVar.GetValue(_isKinematicValue); break;
				case Property.Mass: rigidbody.mass = _valueVar.GetValue(_massValue); break;
				case Property.Position: rigidbody.position = _valueVar.GetValue(_positionValue); break;
				// A single float in degrees, the only angle a 2D body has.
				case Property.Rotation: rigidbody.rotation = _valueVar.GetValue(_rotationValue); break;
				case Property.Simulated: rigidbody.simulated = _valueVar.GetValue(_simulatedValue); break;
				case Property.SleepMode: rigidbody.sleepMode = (RigidbodySleepMode2D)_valueVar.GetValue((Enum)_sleepModeValue); break;
				case Property.Velocity: rigidbody.velocity = _valueVar.GetValue(_velocityValue); break;
			}
		}
	}
}

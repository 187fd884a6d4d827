/*
 * Writes one chosen property of a 3D Rigidbody when the action executes. The body comes from the
 * serialized _target, falling back to _targetVar only when _target is null; if no body is found
 * the action returns. Unlike the 2D variant, values are pooled in a few fields shared by type
 * (_intValue, _floatValue, _boolValue, _vector3Value), plus dedicated fields for the enum-typed
 * properties. Which field is read therefore depends on the selected _property. Rotations are
 * entered as Euler angles and converted to quaternions before assignment.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets a property of the specified Rigidbody component.
    /// es=Modifica una propiedad del componente Rigidbody especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets a property of the specified Rigidbody component.")]
	[Help("es", "Modifica una propiedad del componente Rigidbody especificado.")]
	public sealed class SetRigidbodyProperty : Action
	{
    public enum Property
    {
        AngularDrag,
        AngularVelocity,
        CenterOfMass,
        CollisionDetectionMode,
        Constraints,
        DetectCollisions,
        Density,
        Drag,
        FreezeRotation,
        InertiaTensor,
        InertiaTensorRotation,
        Interpolation,
        IsKinematic,
        Mass,
        MaxAngularVelocity,
        Position,
        Rotation,
        SolverIterations,
        UseConeFriction,
        UseGravity,
        Velocity
    }

		[SerializeField] private Rigidbody _target;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private Property _property;

		[SerializeField] private int _intValue;
		[SerializeField] private float _floatValue;
		[SerializeField] private bool _boolValue;
		/// <summary>
		/// Shared by every Vector3 case. For Rotation and InertiaTensorRotation it holds Euler
		/// angles in degrees rather than a position or direction.
		/// </summary>
		[SerializeField] private Vector3 _vector3Value;
		[SerializeField] private CollisionDetectionMode _collisionDetectionModeValue;
		/// <summary>
		/// Kept as an int so that combined RigidbodyConstraints flags can be stored; it is cast to
		/// the enum at assignment.
		/// </summary>
		[SerializeField] private int _rigidbodyConstraintsValue;
		[SerializeField] private RigidbodyInterpolation _rigidbodyInterpolationValue;
		[SerializeField] private Variable _valueVar;

		protected override void OnReset()
		{
			// Picks up the Rigidbody on this GameObject when the component is reset; the field is
			// null if there is none.
			_target = GetComponent<Rigidbody>();
		}

		protected override void OnExecute()
		{
			// A non-null _target takes priority, so _targetVar is consulted only when _target is
			// unset or destroyed.
			var rigidbody = _target;
			if (rigidbody == null) { rigidbody = _targetVar.GetComponent<Rigidbody>(_target); }
			if (rigidbody == null) { return; }

			switch(_property)
			{
				case Property.AngularDrag: rigidbody.angularDrag = _valueVar.GetValue(_floatValue); break;
				case Property.AngularVelocity: rigidbody.angularVelocity = _valueVar.GetValue(_vector3Value); break;
				case Property.CenterOfMass: rigidbody.centerOfMass = _valueVar.GetValue(_vector3Value); break;
				case Property.CollisionDetectionMode: rigidbody.collisionDetectionMode = (CollisionDetectionMode)_valueVar.GetValue((Enum)_collisionDetectionModeValue); break;
				case Property.Constraints: rigidbody.constraints = (RigidbodyConstraints)_valueVar.GetValue(_rigidbodyConstraintsValue); break;
				case Property.DetectCollisions: rigidbody.detectCollisions = _valueVar.GetValue(_boolValue); break;
				// Density is not a settable property, so it is applied through the SetDensity
				// method call.
				case Property.Density: rigidbody.SetDensity(_valueVar.GetValue(_floatValue)); break;
				case Property.Drag: rigidbody.drag = _valueVar.GetValue(_floatValue); break;
				case Property.FreezeRotation: rigidbody.freezeRotation = _valueVar.GetValue(_boolValue); break;
				case Property.InertiaTensor: rigidbody.inertiaTensor = _valueVar.GetValue(_vector3Value); break;
				// Quaternion.Euler turns the stored angles into a rotation; for example, (0, 90,
				// 0) gives a quarter turn about Y. The Rotation case below uses the same
				// conversion.
				case Property.InertiaTensorRotation: rigidbody.inertiaTensorRotation = Quaternion.Euler(_valueVar.GetValue(_vector3Value)); break;
				case Property.Interpolation: rigidbody.interpolation = (RigidbodyInterpolation)_valueVar.GetValue((Enum)_rigidbodyInterpolationValue); break;
				case Property.IsKinematic: rigidbody.isKinematic = _valueVar.GetValue(_boolValue); break;
				case Property.Mass: rigidbody.mass = _valueVar.GetValue(_floatValue); break;
				case Property.MaxAngularVelocity: rigidbody.maxAngularVelocity = _valueVar.GetValue(_floatValue); break;
				case Property.Position: rigidbody.position = _valueVar.GetValue(_vector3Value); break;
				case Property.Rotation: rigidbody.rotation = Quaternion.Euler(_valueVar.GetValue(_vector3Value)); break;
				// The only case that reads _intValue.
				case Property.SolverIterations: rigidbody.solverIterations = _valueVar.GetValue(_intValue); break;
				case Property.UseGravity: rigidbody.useGravity = _valueVar.GetValue(_boolValue); break;
				case Property.Velocity: rigidbody.velocity = _valueVar.GetValue(_vector3Value); break;
			}
		}
	}
}

/*
 * Sets one property of a 2D physics joint each time the action runs. The target Joint2D comes from
 * a serialized reference, or from a Variable when that reference is null. The target is then cast
 * to each concrete joint type in turn, and the first cast that succeeds decides which per-type
 * enum field picks the property. The new value is always read through _valueVar, with the
 * serialized float, bool, Vector2 or Rigidbody2D field that matches the property's type passed in.
 * Settings held in structs (motor, limits, suspension) are read, edited and written back whole.
 * OnReset fills the target from the same GameObject.
 */
using UnityEngine;

namespace PelreLia {
	/// <summary>
	/// Keeps this component out of Unity's Add Component menu.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets a property of the specified Joint 2D component.")]
	[Help("es", "Modifica una propiedad del componente Joint 2D especificado.")]
	public sealed class SetJoint2DProperty : Action {
		/// <summary>
		/// Unity saves enum fields as their integer values, so inserting or reordering members
		/// changes what already-saved actions select. Add new members at the end. Every enum here,
		/// JointProperty included, starts with the same four members, which are the properties
		/// Joint2D itself has.
		/// </summary>
		public enum DistanceJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			AutoConfigureDistance,
			Distance
		}
		
		public enum FixedJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			DampingRatio,
			Frequency
		}

		public enum FrictionJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			MaxForce,
			MaxTorque
		}

		public enum HingeJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			Limits_Max,
			Limits_Min,
			Motor_MaxTorque,
			Motor_Speed,
			UseLimits,
			UseMotor
		}
		
		public enum JointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision
		}

		public enum RelativeJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			AngularOffset,
			AutoConfigureOffset,
			CorrectionScale,
			LinearOffset,
			MaxForce,
			MaxTorque
		}
		
		public enum SliderJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			Angle,
			AutoConfigureAngle,
			Limits_Max,
			Limits_Min,
			Motor_MaxTorque,
			Motor_Speed,
			UseLimits,
			UseMotor
		}
		
		public enum SpringJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			AutoConfigureDistance,
			DampingRatio,
			Distance,
			Frequency
		}

		/// <summary>
		/// Target joints have no ConnectedAnchor member. Target is a Vector2 and is read through
		/// _vector2Value like the anchors.
		/// </summary>
		public enum TargetJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureTarget,
			DampingRatio,
			Frequency,
			MaxForce,
			Target
		}

		/// <summary>
		/// Wheel joints have no limit members. Their suspension members each edit one field of the
		/// JointSuspension2D struct.
		/// </summary>
		public enum WheelJointProperty {
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			Motor_MaxTorque,
			Motor_Speed,
			Suspension_Angle,
			Suspension_DampingRatio,
			Suspension_Frequency,
			UseMotor
		}

		/// <summary>
		/// Direct reference to the joint. Whenever it is non-null it takes priority over
		/// _targetVar.
		/// </summary>
		[SerializeField] private Joint2D _target;
		/// <summary>
		/// Used only when _target is null. Its GetComponent&lt;Joint2D&gt; result becomes the
		/// target.
		/// </summary>
		[SerializeField] private Variable _targetVar;
		
		[SerializeField] private JointProperty _jointProperty;
		[SerializeField] private DistanceJointProperty _distanceProperty;
		[SerializeField] private FixedJointProperty _fixedProperty;
		[SerializeField] private FrictionJointProperty _frictionProperty;
		[SerializeField] private HingeJointProperty _hingeProperty;
		[SerializeField] private RelativeJointProperty _relativeProperty;
		[SerializeField] private SliderJointProperty _sliderProperty;
		[SerializeField] private SpringJointProperty _springProperty;
		[SerializeField] private TargetJointProperty _targetProperty;
		[SerializeField] private WheelJointProperty _wheelProperty;
		
		/// <summary>
		/// Together the four value fields cover every property type. Vector2 serves anchors,
		/// offsets and target, bool serves the toggles, Rigidbody2D serves the connected body, and
		/// float serves the rest. Only the field matching the chosen property is passed on.
		/// </summary>
		[SerializeField] private Vector2 _vector2Value;
		[SerializeField] private bool _boolValue;
		[SerializeField] private Rigidbody2D _rigidbodyValue;
		[SerializeField] private float _floatValue;
		/// <summary>
		/// Every assignment goes through this Variable. Floats, bools and Vector2s are read with
		/// GetValue, and the connected body with GetComponent&lt;Rigidbody2D&gt;, each given the
		/// matching serialized field as its argument.
		/// </summary>
		[SerializeField] private Variable _valueVar;
		
		/// <summary>
		/// Picks up a Joint2D on the same GameObject. If there is none, GetComponent returns null
		/// and the target is left to _targetVar at run time.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Joint2D>();
		}
		
		/// <summary>
		/// First resolves the joint, then walks an else-if chain of casts. Each call writes at most
		/// one property. A joint whose type has no branch below is left untouched.
		/// </summary>
		protected override void OnExecute() {
			var target = _target;
			// Unity's overloaded == also reports a destroyed joint as null, so a destroyed
			// reference falls through to the Variable as well.
			if (target == null) {
				target = _targetVar.GetComponent<Joint2D>(_target);	
			}
			
			// If neither source yields a joint, the action does nothing and reports nothing.
			if (target == null) {
				return;
			}
		
			// Declared once here because the hinge, slider and wheel branches all edit a
			// JointMotor2D in the same way.
			JointMotor2D motorCopy;
			
			// The as cast gives null for any other joint type, so control moves on to the next
			// type. These concrete joint classes do not derive from one another, so at most one
			// branch can run.
			var distanceJoint = target as DistanceJoint2D;
			if (distanceJoint != null) {
				// Each case writes one property. A value with no case leaves the joint unchanged,
				// because the switch has no default.
				switch (_distanceProperty) {
					case DistanceJointProperty.BreakForce:
						distanceJoint.breakForce = _valueVar.GetValue(_floatValue);
						break;
					case DistanceJointProperty.BreakTorque:
						distanceJoint.breakTorque = _valueVar.GetValue(_floatValue);
						break;
					case DistanceJointProperty.ConnectedBody:
						// The connected body is the one value fetched with
						// GetComponent<Rigidbody2D> instead of GetValue, with _rigidbodyValue
						// passed alongside.
						distanceJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
						break;
					case DistanceJointProperty.EnableCollision:
						distanceJoint.enableCollision = _valueVar.GetValue(_boolValue);
						break;
					case DistanceJointProperty.Anchor:
						distanceJoint.anchor = _valueVar.GetValue(_vector2Value);
						break;
					case DistanceJointProperty.AutoConfigureConnectedAnchor:
						distanceJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
						break;
					case DistanceJointProperty.ConnectedAnchor:
						distanceJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
						break;
					case DistanceJointProperty.AutoConfigureDistance:
						distanceJoint.autoConfigureDistance = _valueVar.GetValue(_boolValue);
						break;
					case DistanceJointProperty.Distance:
						distanceJoint.distance = _valueVar.GetValue(_floatValue);
						break;
				}
			} else {
				// Fixed joints reuse the shared and anchor members and add dampingRatio and
				// frequency in place of the distance settings.
				var fixedJoint = target as FixedJoint2D;
				if (fixedJoint != null) {
					switch (_fixedProperty) {
						case FixedJointProperty.BreakForce:
							fixedJoint.breakForce = _valueVar.GetValue(_floatValue);
							break;
						case FixedJointProperty.BreakTorque:
							fixedJoint.breakTorque = _valueVar.GetValue(_floatValue);
							break;
						case FixedJointProperty.ConnectedBody:
							fixedJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
							break;
						case FixedJointProperty.EnableCollision:
							fixedJoint.enableCollision = _valueVar.GetValue(_boolValue);
							break;
						case FixedJointProperty.Anchor:
							fixedJoint.anchor = _valueVar.GetValue(_vector2Value);
							break;
						case FixedJointProperty.AutoConfigureConnectedAnchor:
							fixedJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
							break;
						case FixedJointProperty.ConnectedAnchor:
							fixedJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
							break;
						case FixedJointProperty.DampingRatio:
							fixedJoint.dampingRatio = _valueVar.GetValue(_floatValue);
							break;
						case FixedJointProperty.Frequency:
							fixedJoint.frequency = _valueVar.GetValue(_floatValue);
							break;
					}
				} else {
					// Friction joints add maxForce and maxTorque, both floats, after the anchor
					// members.
					var frictionJoint = target as FrictionJoint2D;
					if (frictionJoint != null) {
						switch (_frictionProperty) {
							case FrictionJointProperty.BreakForce:
								frictionJoint.breakForce = _valueVar.GetValue(_floatValue);
								break;
							case FrictionJointProperty.BreakTorque:
								frictionJoint.breakTorque = _valueVar.GetValue(_floatValue);
								break;
							case FrictionJointProperty.ConnectedBody:
								frictionJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
								break;
							case FrictionJointProperty.EnableCollision:
								frictionJoint.enableCollision = _valueVar.GetValue(_boolValue);
								break;
							case FrictionJointProperty.Anchor:
								frictionJoint.anchor = _valueVar.GetValue(_vector2Value);
								break;
							case FrictionJointProperty.AutoConfigureConnectedAnchor:
								frictionJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
								break;
							case FrictionJointProperty.ConnectedAnchor:
								frictionJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
								break;
							case FrictionJointProperty.MaxForce:
								frictionJoint.maxForce = _valueVar.GetValue(_floatValue);
								break;
							case FrictionJointProperty.MaxTorque:
								frictionJoint.maxTorque = _valueVar.GetValue(_floatValue);
								break;
						}
					} else {
						var hingeJoint = target as HingeJoint2D;
						if (hingeJoint != null) {
							// JointAngleLimits2D is a struct, and the limits property returns a
							// copy of it. So the code reads the copy, changes one field and
							// assigns it back. Writing hingeJoint.limits.max directly would not
							// compile.
							JointAngleLimits2D limitsCopy;
							switch (_hingeProperty) {
								case HingeJointProperty.BreakForce:
									hingeJoint.breakForce = _valueVar.GetValue(_floatValue);
									break;
								case HingeJointProperty.BreakTorque:
									hingeJoint.breakTorque = _valueVar.GetValue(_floatValue);
									break;
								case HingeJointProperty.ConnectedBody:
									hingeJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
									break;
								case HingeJointProperty.EnableCollision:
									hingeJoint.enableCollision = _valueVar.GetValue(_boolValue);
									break;
								case HingeJointProperty.Anchor:
									hingeJoint.anchor = _valueVar.GetValue(_vector2Value);
									break;
								case HingeJointProperty.AutoConfigureConnectedAnchor:
									hingeJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
									break;
								case HingeJointProperty.ConnectedAnchor:
									hingeJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
									break;
								// For example, with limits min -30 and max 30 and a value of 45,
								// Limits_Max leaves min at -30 and max at 45. Only the chosen
								// bound changes.
								case HingeJointProperty.Limits_Max:
									limitsCopy = hingeJoint.limits;
									limitsCopy.max = _valueVar.GetValue(_floatValue);
									hingeJoint.limits = limitsCopy;
									break;
								case HingeJointProperty.Limits_Min:
									limitsCopy = hingeJoint.limits;
									limitsCopy.min = _valueVar.GetValue(_floatValue);
									hingeJoint.limits = limitsCopy;
									break;
								// The motor uses the same copy, edit and write-back steps. For
								// example, with motorSpeed 100 and maxMotorTorque 10000,
								// Motor_Speed with a value of 250 gives speed 250 and leaves the
								// torque unchanged. Whether the motor runs is controlled by the
								// separate UseMotor case.
								case HingeJointProperty.Motor_MaxTorque:
									motorCopy = hingeJoint.motor;
									motorCopy.maxMotorTorque = _valueVar.GetValue(_floatValue);
									hingeJoint.motor = motorCopy;
									break;
								case HingeJointProperty.Motor_Speed:
									motorCopy = hingeJoint.motor;
									motorCopy.motorSpeed = _valueVar.GetValue(_floatValue);
									hingeJoint.motor = motorCopy;
									break;
								// This case changes only the flag. The min and max stored by the
								// limit cases stay as they were.
								case HingeJointProperty.UseLimits:
									hingeJoint.useLimits = _valueVar.GetValue(_boolValue);
									break;
								case HingeJointProperty.UseMotor:
									hingeJoint.useMotor = _valueVar.GetValue(_boolValue);
									break;
							}
						} else {
							// Relative joints have no anchor members. Their offsets are set
							// directly: the linear offset as a Vector2 and the angular offset as a
							// float.
							var relativeJoint = target as RelativeJoint2D;
							if (relativeJoint != null) {
								switch (_relativeProperty) {
									case RelativeJointProperty.BreakForce:
										relativeJoint.breakForce = _valueVar.GetValue(_floatValue);
										break;
									case RelativeJointProperty.BreakTorque:
										relativeJoint.breakTorque = _valueVar.GetValue(_floatValue);
										break;
									case RelativeJointProperty.ConnectedBody:
										relativeJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
										break;
									case RelativeJointProperty.EnableCollision:
										relativeJoint.enableCollision = _valueVar.GetValue(_boolValue);
										break;
									case RelativeJointProperty.AngularOffset:
										relativeJoint.angularOffset = _valueVar.GetValue(_floatValue);
										break;
									case RelativeJointProperty.AutoConfigureOffset:
										relativeJoint.autoConfigureOffset = _valueVar.GetValue(_boolValue);
										break;
									case RelativeJointProperty.CorrectionScale:
										relativeJoint.correctionScale = _valueVar.GetValue(_floatValue);
										break;
									case RelativeJointProperty.LinearOffset:
										relativeJoint.linearOffset = _valueVar.GetValue(_vector2Value);
										break;
									case RelativeJointProperty.MaxForce:
										relativeJoint.maxForce = _valueVar.GetValue(_floatValue);
										break;
									case RelativeJointProperty.MaxTorque:
										relativeJoint.maxTorque = _valueVar.GetValue(_floatValue);
										break;
								}
							} else {
								// Follows the hinge branch, with extra angle settings. Its limits
								// are a JointTranslationLimits2D, so it needs its own copy
								// variable.
								var sliderJoint = target as SliderJoint2D;
								if (sliderJoint != null) {
									// Kept separate from limitsCopy because the two limit structs
									// are different types, and limitsCopy exists only inside the
									// hinge branch.
									JointTranslationLimits2D limitsCopy2;
									switch (_sliderProperty) {
										case SliderJointProperty.BreakForce:
											sliderJoint.breakForce = _valueVar.GetValue(_floatValue);
											break;
										case SliderJointProperty.BreakTorque:
											sliderJoint.breakTorque = _valueVar.GetValue(_floatValue);
											break;
										case SliderJointProperty.ConnectedBody:
											sliderJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
											break;
										case SliderJointProperty.EnableCollision:
											sliderJoint.enableCollision = _valueVar.GetValue(_boolValue);
											break;
										case SliderJointProperty.Anchor:
											sliderJoint.anchor = _valueVar.GetValue(_vector2Value);
											break;
										case SliderJointProperty.AutoConfigureConnectedAnchor:
											sliderJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
											break;
										case SliderJointProperty.ConnectedAnchor:
											sliderJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
											break;
										case SliderJointProperty.Angle:
											sliderJoint.angle = _valueVar.GetValue(_floatValue);
											break;
										case SliderJointProperty.AutoConfigureAngle:
											sliderJoint.autoConfigureAngle = _valueVar.GetValue(_boolValue);
											break;
										// Same read, edit and write-back as the hinge limits. The
										// other bound keeps its current value.
										case SliderJointProperty.Limits_Max:
											limitsCopy2 = sliderJoint.limits;
											limitsCopy2.max = _valueVar.GetValue(_floatValue);
											sliderJoint.limits = limitsCopy2;
											break;
										case SliderJointProperty.Limits_Min:
											limitsCopy2 = sliderJoint.limits;
											limitsCopy2.min = _valueVar.GetValue(_floatValue);
											sliderJoint.limits = limitsCopy2;
											break;
										case SliderJointProperty.Motor_MaxTorque:
											motorCopy = sliderJoint.motor;
											motorCopy.maxMotorTorque = _valueVar.GetValue(_floatValue);
											sliderJoint.motor = motorCopy;
											break;
										case SliderJointProperty.Motor_Speed:
											motorCopy = sliderJoint.motor;
											motorCopy.motorSpeed = _valueVar.GetValue(_floatValue);
											sliderJoint.motor = motorCopy;
											break;
										case SliderJointProperty.UseLimits:
											sliderJoint.useLimits = _valueVar.GetValue(_boolValue);
											break;
										case SliderJointProperty.UseMotor:
											sliderJoint.useMotor = _valueVar.GetValue(_boolValue);
											break;
									}
								} else {
									// Spring joints have the distance joint's members plus
									// dampingRatio and frequency.
									var springJoint = target as SpringJoint2D;
									if (springJoint != null) {
										switch (_springProperty) {
											case SpringJointProperty.BreakForce:
												springJoint.breakForce = _valueVar.GetValue(_floatValue);
												break;
											case SpringJointProperty.BreakTorque:
												springJoint.breakTorque = _valueVar.GetValue(_floatValue);
												break;
											case SpringJointProperty.ConnectedBody:
												springJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
												break;
											case SpringJointProperty.EnableCollision:
												springJoint.enableCollision = _valueVar.GetValue(_boolValue);
												break;
											case SpringJointProperty.Anchor:
												springJoint.anchor = _valueVar.GetValue(_vector2Value);
												break;
											case SpringJointProperty.AutoConfigureConnectedAnchor:
												springJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
												break;
											case SpringJointProperty.ConnectedAnchor:
												springJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
												break;
											case SpringJointProperty.AutoConfigureDistance:
												springJoint.autoConfigureDistance = _valueVar.GetValue(_boolValue);
												break;
											case SpringJointProperty.DampingRatio:
												springJoint.dampingRatio = _valueVar.GetValue(_floatValue);
												break;
											case SpringJointProperty.Distance:
												springJoint.distance = _valueVar.GetValue(_floatValue);
												break;
											case SpringJointProperty.Frequency:
												springJoint.frequency = _valueVar.GetValue(_floatValue);
												break;
										}
									} else {
										// Target joints set an anchor and a target point instead
										// of a connected anchor.
										var targetJoint = target as TargetJoint2D;
										if (targetJoint != null) {
											switch (_targetProperty) {
												case TargetJointProperty.BreakForce:
													targetJoint.breakForce = _valueVar.GetValue(_floatValue);
													break;
												case TargetJointProperty.BreakTorque:
													targetJoint.breakTorque = _valueVar.GetValue(_floatValue);
													break;
												case TargetJointProperty.ConnectedBody:
													targetJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
													break;
												case TargetJointProperty.EnableCollision:
													targetJoint.enableCollision = _valueVar.GetValue(_boolValue);
													break;
												case TargetJointProperty.Anchor:
													targetJoint.anchor = _valueVar.GetValue(_vector2Value);
													break;
												case TargetJointProperty.AutoConfigureTarget:
													targetJoint.autoConfigureTarget = _valueVar.GetValue(_boolValue);
													break;
												case TargetJointProperty.DampingRatio:
													targetJoint.dampingRatio = _valueVar.GetValue(_floatValue);
													break;
												case TargetJointProperty.Frequency:
													targetJoint.frequency = _valueVar.GetValue(_floatValue);
													break;
												case TargetJointProperty.MaxForce:
													targetJoint.maxForce = _valueVar.GetValue(_floatValue);
													break;
												case TargetJointProperty.Target:
													targetJoint.target = _valueVar.GetValue(_vector2Value);
													break;
											}
										} else {
											// The wheel is the last type tried. If this cast also
											// fails, the method returns without changing anything.
											var wheelJoint = target as WheelJoint2D;
											if (wheelJoint != null) {
												// JointSuspension2D is also a struct. Each
												// suspension case copies it, changes one of angle,
												// dampingRatio or frequency, and writes it back,
												// keeping the other two. For example, with
												// dampingRatio 0.7 and frequency 2,
												// Suspension_Frequency with a value of 4 gives
												// frequency 4 while dampingRatio stays 0.7.
												JointSuspension2D suspensionCopy;
												switch (_wheelProperty) {
													case WheelJointProperty.BreakForce:
														wheelJoint.breakForce = _valueVar.GetValue(_floatValue);
														break;
													case WheelJointProperty.BreakTorque:
														wheelJoint.breakTorque = _valueVar.GetValue(_floatValue);
														break;
													case WheelJointProperty.ConnectedBody:
														wheelJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
														break;
													case WheelJointProperty.EnableCollision:
														wheelJoint.enableCollision = _valueVar.GetValue(_boolValue);
														break;
													case WheelJointProperty.Anchor:
														wheelJoint.anchor = _valueVar.GetValue(_vector2Value);
														break;
													case WheelJointProperty.AutoConfigureConnectedAnchor:
														wheelJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
														break;
													case WheelJointProperty.ConnectedAnchor:
														wheelJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
														break;
													case WheelJointProperty.Motor_MaxTorque:
														motorCopy = wheelJoint.motor;
														motorCopy.maxMotorTorque = _valueVar.GetValue(_floatValue);
														wheelJoint.motor = motorCopy;
														break;
													case WheelJointProperty.Motor_Speed:
														motorCopy = wheelJoint.motor;
														motorCopy.motorSpeed = _valueVar.GetValue(_floatValue);
														wheelJoint.motor = motorCopy;
														break;
													case WheelJointProperty.Suspension_Angle:
														suspensionCopy = wheelJoint.suspension;
														suspensionCopy.angle = _valueVar.GetValue(_floatValue);
														wheelJoint.suspension = suspensionCopy;
														break;
													case WheelJointProperty.Suspension_DampingRatio:
														suspensionCopy = wheelJoint.suspension;
														suspensionCopy.dampingRatio = _valueVar.GetValue(_floatValue);
														wheelJoint.suspension = suspensionCopy;
														break;
													case WheelJointProperty.Suspension_Frequency:
														suspensionCopy = wheelJoint.suspension;
														suspensionCopy.frequency = _valueVar.GetValue(_floatValue);
														wheelJoint.suspension = suspensionCopy;
														break;
													// The wheel enum has no UseLimits member, so
													// UseMotor is the last case. It toggles the motor
													// without touching the speed or torque stored by the
													// motor cases.
													case WheelJointProperty.UseMotor:
														wheelJoint.useMotor = _valueVar.GetValue(_boolValue);
														break;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}

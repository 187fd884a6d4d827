/*
 * Draws the inspector for a SetJoint2DProperty action, whose Property popup and Value row depend
 * on the concrete 2D joint type being targeted. OnActionGUI resolves the target from its object
 * reference or variable, then chooses one of ten branches by exact type: base Joint2D or one of
 * nine concrete joints. Each branch shows an alphabetical label table paired with an index table
 * into that joint's own enum, then draws a Value row typed by the chosen member. Each joint type
 * has its own serialized enum field that keeps its selection, while constant values sit in four
 * fields shared by kind: rigidbody, bool, float and Vector2.
 */
using System;
using UnityEditor;

namespace PelreLia {
	[CustomEditor (typeof (SetJoint2DProperty), true)]
	sealed class SetJoint2DPropertyEditor : PelreLia.ActionEditor {
		/// <summary>
		/// Each label table pairs position by position with the int table after it: the label at
		/// position i appears in the popup, and the number at position i is that label's index in
		/// the joint's property enum. Both arrays must therefore keep the same length and the same
		/// order.
		/// </summary>
		static string[] _jointProperties = new string[] {"Break Force"
				, "Break Torque"
				, "Connected Body"
				, "Enable Collision"};
		/// <summary>
		/// In every table, Break Force maps to 0, Break Torque to 1, Connected Body to 2 and Enable
		/// Collision to 3; properties specific to one joint start at 4.
		/// </summary>
		static int[] _jointValues = new int[] {0
				, 1
				, 2
				, 3};
		static string[] _distanceProperties = new string[] {"Anchor"
				, "Auto Configure Connected Anchor"
				, "Auto Configure Distance"
				, "Break Force"
				, "Break Torque"
				, "Connected Anchor"
				, "Connected Body"
				, "Distance"
				, "Enable Collision"};
		/// <summary>
		/// Worked example: the popup lists Auto Configure Distance third, at position 2, and this
		/// table maps it to index 7, while Break Force, listed fourth, maps to 0. The popup order
		/// is therefore alphabetical and independent of enum order, and the nine labels cover
		/// indices 0 to 8 exactly once.
		/// </summary>
		static int[] _distanceValues = new int[] {4
				, 5
				, 7
				, 0
				, 1
				, 6
				, 2
				, 8
				, 3};
		static string[] _fixedProperties = new string[] {"Anchor"
				, "Auto Configure Connected Anchor"
				, "Break Force"
				, "Break Torque"
				, "Connected Anchor"
				, "Connected Body"
				, "Damping Ratio"
				, "Enable Collision"
				, "Frequency"};
		/// <summary>
		/// FixedJoint2D adds Damping Ratio at 7 and Frequency at 8, after Connected Anchor at 6.
		/// </summary>
		static int[] _fixedValues = new int[] {4
				, 5
				, 0
				, 1
				, 6
				, 2
				, 7
				, 3
				, 8};
		static string[] _frictionProperties = new string[] {"Anchor"
				, "Auto Configure Connected Anchor"
				, "Break Force"
				, "Break Torque"
				, "Connected Anchor"
				, "Connected Body"
				, "Enable Collision"
				, "Max. Force"
				, "Max. Torque"};
		/// <summary>
		/// FrictionJoint2D places Max. Force at 7 and Max. Torque at 8.
		/// </summary>
		static int[] _frictionValues = new int[] {4
				, 5
				, 0
				, 1
				, 6
				, 2
				, 3
				, 7
				, 8};
		static string[] _hingeProperties = new string[] {"Anchor"
				, "Auto Configure Connected Anchor"
				, "Break Force"
				, "Break Torque"
				, "Connected Anchor"
				, "Connected Body"
				, "Enable Collision"
				, "Limits/Max"
				, "Limits/Min"
				, "Motor/Max. Torque"
				, "Motor/Speed"
				, "Use Limits"
				, "Use Motor"};
		/// <summary>
		/// Hinge limits and motor members occupy 7 to 12 in label order: Limits/Max 7 through Use
		/// Motor 12.
		/// </summary>
		static int[] _hingeValues = new int[] {4
				, 5
				, 0
				, 1
				, 6
				, 2
				, 3
				, 7
				, 8
				, 9
				, 10
				, 11
				, 12};
		static string[] _relativeProperties = new string[] {"Angular Offset"
				, "Auto Configure Offset"
				, "Break Force"
				, "Break Torque"
				, "Connected Body"
				, "Correction Scale"
				, "Enable Collision"
				, "Linear Offset"
				, "Max. Force"
				, "Max. Torque"};
		/// <summary>
		/// The relative-joint table lists no anchor labels, so its specific indices begin with
		/// Angular Offset at 4 and Auto Configure Offset at 5, then Correction Scale at 6, Linear
		/// Offset at 7, and Max. Force and Max. Torque at 8 and 9.
		/// </summary>
		static int[] _relativeValues = new int[] {4
				, 5
				, 0
				, 1
				, 2
				, 6
				, 3
				, 7
				, 8
				, 9};
		static string[] _sliderProperties = new string[] {"Anchor"
				, "Angle"
				, "Auto Configure Angle"
				, "Auto Configure Connected Anchor"
				, "Break Force"
				, "Break Torque"
				, "Connected Anchor"
				, "Connected Body"
				, "Enable Collision"
				, "Limits/Max"
				, "Limits/Min"
				, "Motor/Max. Torque"
				, "Motor/Speed"
				, "Use Limits"
				, "Use Motor"};
		/// <summary>
		/// Slider labels cover 0 to 14: Angle, second in the popup, is index 7, and Auto Configure
		/// Angle is index 8, both numbered after Connected Anchor at 6.
		/// </summary>
		static int[] _sliderValues = new int[] {4
				, 7
				, 8
				, 5
				, 0
				, 1
				, 6
				, 2
				, 3
				, 9
				, 10
				, 11
				, 12
				, 13
				, 14};
		static string[] _springProperties = new string[] {"Anchor"
				, "Auto Configure Connected Anchor"
				, "Auto Configure Distance"
				, "Break Force"
				, "Break Torque"
				, "Connected Anchor"
				, "Connected Body"
				, "Damping Ratio"
				, "Distance"
				, "Enable Collision"
				, "Frequency"};
		/// <summary>
		/// SpringJoint2D numbers Auto Configure Distance 7, Damping Ratio 8, Distance 9 and
		/// Frequency 10.
		/// </summary>
		static int[] _springValues = new int[] {4
				, 5
				, 7
				, 0
				, 1
				, 6
				, 2
				, 8
				, 9
				, 3
				, 10};
		static string[] _targetProperties = new string[] {"Anchor"
				, "Auto Configure Target"
				, "Break Force"
				, "Break Torque"
				, "Connected Body"
				, "Damping Ratio"
				, "Enable Collision"
				, "Frequency"
				, "Max. Force"
				, "Target"};
		/// <summary>
		/// TargetJoint2D numbers Anchor 4, Auto Configure Target 5, Damping Ratio 6, Frequency 7,
		/// Max. Force 8 and Target 9.
		/// </summary>
		static int[] _targetValues = new int[] {4
				, 5
				, 0
				, 1
				, 2
				, 6
				, 3
				, 7
				, 8
				, 9};
		static string[] _wheelProperties = new string[] {"Anchor"
				, "Auto Configure Connected Anchor"
				, "Break Force"
				, "Break Torque"
				, "Connected Anchor"
				, "Connected Body"
				, "Enable Collision"
				, "Motor/Max. Torque"
				, "Motor/Speed"
				, "Suspension/Angle"
				, "Suspension/Damping Ratio"
				, "Suspension/Frequency"
				, "Use Motor"};
		/// <summary>
		/// WheelJoint2D numbers Motor/Max. Torque 7, Motor/Speed 8, the three suspension settings 9
		/// to 11, and Use Motor 12.
		/// </summary>
		static int[] _wheelValues = new int[] {4
				, 5
				, 0
				, 1
				, 6
				, 2
				, 3
				, 7
				, 8
				, 9
				, 10
				, 11
				, 12};

		/// <summary>
		/// Target reference and its variable alternative; OnActionGUI resolves them on each pass to
		/// choose a branch.
		/// </summary>
		SerializedProperty _target;
		SerializedProperty _targetVar;
		/// <summary>
		/// One enum field per joint type, so each type keeps its own selection; only the field for
		/// the resolved type is drawn, and the base Joint2D branch also writes the other nine.
		/// </summary>
		SerializedProperty _jointProperty;
		SerializedProperty _distanceProperty;
		SerializedProperty _fixedProperty;
		SerializedProperty _frictionProperty;
		SerializedProperty _hingeProperty;
		SerializedProperty _relativeProperty;
		SerializedProperty _sliderProperty;
		SerializedProperty _springProperty;
		SerializedProperty _targetProperty;
		SerializedProperty _wheelProperty;
		/// <summary>
		/// Constant values are shared by value kind rather than per property: changing from Break
		/// Force to Distance on a DistanceJoint2D keeps the same float, and Anchor on any joint
		/// type reads the same Vector2.
		/// </summary>
		SerializedProperty _rigidbodyValue;
		SerializedProperty _boolValue;
		SerializedProperty _floatValue;
		SerializedProperty _vector2Value;
		/// <summary>
		/// Variable alternative shared by every Value row.
		/// </summary>
		SerializedProperty _valueVar;

		/// <summary>
		/// Draws Target, resolves the joint, then draws Property and Value rows only for that
		/// joint's type.
		/// </summary>
		protected override void OnActionGUI () {
			PropertyField ("Target", _target, _targetVar, typeof (UnityEngine.Joint2D));

			// The object reference is read first and passed to GetValue on the variable; target
			// becomes what that call returns, and the as cast turns any result that is not a
			// Joint2D into null.
			var targetVar = VariableUtils.AsVariable (_targetVar);
			var target = _target.objectReferenceValue as UnityEngine.Joint2D;
			target = targetVar.GetValue (target) as UnityEngine.Joint2D;

			// The type comes from the resolved object when there is one, so a concrete joint shows
			// its own properties. Without an object, the variable's declared type is used, and
			// with neither, nothing after Target is drawn.
			Type type = null;
			if (target != null) {
				type = target.GetType ();
			} else if (targetVar != null) {
				type = targetVar.type;
			} else {
				return;
			}

			// Types are compared with ==, so only Joint2D itself and the nine listed joint classes
			// match; a class derived from one of them matches no branch, and only the Target row
			// appears.
			if (type == typeof (UnityEngine.Joint2D)) {
				PropertyField ("Property", _jointProperty, _jointProperties, _jointValues);
				// Only the four members shared by all joints are offered here.
				switch ((SetJoint2DProperty.JointProperty)_jointProperty.enumValueIndex) {
					case SetJoint2DProperty.JointProperty.BreakForce:
						PropertyField ("Value", _floatValue, _valueVar);
						// Copying the choice into all nine per-joint fields means that when the
						// target later resolves to a concrete joint, that joint's popup already
						// shows the same property; these writes repeat on every pass while this
						// case is selected.
						_distanceProperty.enumValueIndex = (int)SetJoint2DProperty.DistanceJointProperty.BreakForce;
						_fixedProperty.enumValueIndex = (int)SetJoint2DProperty.FixedJointProperty.BreakForce;
						_frictionProperty.enumValueIndex = (int)SetJoint2DProperty.FrictionJointProperty.BreakForce;
						_hingeProperty.enumValueIndex = (int)SetJoint2DProperty.HingeJointProperty.BreakForce;
						_relativeProperty.enumValueIndex = (int)SetJoint2DProperty.RelativeJointProperty.BreakForce;
						_sliderProperty.enumValueIndex = (int)SetJoint2DProperty.SliderJointProperty.BreakForce;
						_springProperty.enumValueIndex = (int)SetJoint2DProperty.SpringJointProperty.BreakForce;
						_targetProperty.enumValueIndex = (int)SetJoint2DProperty.TargetJointProperty.BreakForce;
						_wheelProperty.enumValueIndex = (int)SetJoint2DProperty.WheelJointProperty.BreakForce;
						break;
					case SetJoint2DProperty.JointProperty.BreakTorque:
						PropertyField ("Value", _floatValue, _valueVar);
						_distanceProperty.enumValueIndex = (int)SetJoint2DProperty.DistanceJointProperty.BreakTorque;
						_fixedProperty.enumValueIndex = (int)SetJoint2DProperty.FixedJointProperty.BreakTorque;
						_frictionProperty.enumValueIndex = (int)SetJoint2DProperty.FrictionJointProperty.BreakTorque;
						_hingeProperty.enumValueIndex = (int)SetJoint2DProperty.HingeJointProperty.BreakTorque;
						_relativeProperty.enumValueIndex = (int)SetJoint2DProperty.RelativeJointProperty.BreakTorque;
						_sliderProperty.enumValueIndex = (int)SetJoint2DProperty.SliderJointProperty.BreakTorque;
						_springProperty.enumValueIndex = (int)SetJoint2DProperty.SpringJointProperty.BreakTorque;
						_targetProperty.enumValueIndex = (int)SetJoint2DProperty.TargetJointProperty.BreakTorque;
						_wheelProperty.enumValueIndex = (int)SetJoint2DProperty.WheelJointProperty.BreakTorque;
						break;
					case SetJoint2DProperty.JointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						_distanceProperty.enumValueIndex = (int)SetJoint2DProperty.DistanceJointProperty.ConnectedBody;
						_fixedProperty.enumValueIndex = (int)SetJoint2DProperty.FixedJointProperty.ConnectedBody;
						_frictionProperty.enumValueIndex = (int)SetJoint2DProperty.FrictionJointProperty.ConnectedBody;
						_hingeProperty.enumValueIndex = (int)SetJoint2DProperty.HingeJointProperty.ConnectedBody;
						_relativeProperty.enumValueIndex = (int)SetJoint2DProperty.RelativeJointProperty.ConnectedBody;
						_sliderProperty.enumValueIndex = (int)SetJoint2DProperty.SliderJointProperty.ConnectedBody;
						_springProperty.enumValueIndex = (int)SetJoint2DProperty.SpringJointProperty.ConnectedBody;
						_targetProperty.enumValueIndex = (int)SetJoint2DProperty.TargetJointProperty.ConnectedBody;
						_wheelProperty.enumValueIndex = (int)SetJoint2DProperty.WheelJointProperty.ConnectedBody;
						break;
					case SetJoint2DProperty.JointProperty.EnableCollision:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						_distanceProperty.enumValueIndex = (int)SetJoint2DProperty.DistanceJointProperty.EnableCollision;
						_fixedProperty.enumValueIndex = (int)SetJoint2DProperty.FixedJointProperty.EnableCollision;
						_frictionProperty.enumValueIndex = (int)SetJoint2DProperty.FrictionJointProperty.EnableCollision;
						_hingeProperty.enumValueIndex = (int)SetJoint2DProperty.HingeJointProperty.EnableCollision;
						_relativeProperty.enumValueIndex = (int)SetJoint2DProperty.RelativeJointProperty.EnableCollision;
						_sliderProperty.enumValueIndex = (int)SetJoint2DProperty.SliderJointProperty.EnableCollision;
						_springProperty.enumValueIndex = (int)SetJoint2DProperty.SpringJointProperty.EnableCollision;
						_targetProperty.enumValueIndex = (int)SetJoint2DProperty.TargetJointProperty.EnableCollision;
						_wheelProperty.enumValueIndex = (int)SetJoint2DProperty.WheelJointProperty.EnableCollision;
						break;
				}
			} else if (type == typeof (UnityEngine.DistanceJoint2D)) {
				// Each concrete branch follows the same pattern: a popup built from that joint's
				// tables, then cases grouped by value kind, with Vector2 for anchors, toggles for
				// booleans, floats for forces, torques and tuning values, and a Rigidbody2D field
				// for Connected Body.
				PropertyField ("Property", _distanceProperty, _distanceProperties, _distanceValues);
				// As in the base branch, enumValueIndex is cast directly, so the case that runs is
				// the enum member whose value equals the stored index taken from _distanceValues.
				switch ((SetJoint2DProperty.DistanceJointProperty)_distanceProperty.enumValueIndex) {
					case SetJoint2DProperty.DistanceJointProperty.Anchor:
					case SetJoint2DProperty.DistanceJointProperty.ConnectedAnchor:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.DistanceJointProperty.AutoConfigureConnectedAnchor:
					case SetJoint2DProperty.DistanceJointProperty.AutoConfigureDistance:
					case SetJoint2DProperty.DistanceJointProperty.EnableCollision:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.DistanceJointProperty.BreakForce:
					case SetJoint2DProperty.DistanceJointProperty.BreakTorque:
					case SetJoint2DProperty.DistanceJointProperty.Distance:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.DistanceJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.FixedJoint2D)) {
				PropertyField ("Property", _fixedProperty, _fixedProperties, _fixedValues);
				switch ((SetJoint2DProperty.FixedJointProperty)_fixedProperty.enumValueIndex) {
					case SetJoint2DProperty.FixedJointProperty.Anchor:
					case SetJoint2DProperty.FixedJointProperty.ConnectedAnchor:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.FixedJointProperty.AutoConfigureConnectedAnchor:
					case SetJoint2DProperty.FixedJointProperty.EnableCollision:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.FixedJointProperty.BreakForce:
					case SetJoint2DProperty.FixedJointProperty.BreakTorque:
					case SetJoint2DProperty.FixedJointProperty.DampingRatio:
					case SetJoint2DProperty.FixedJointProperty.Frequency:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.FixedJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.FrictionJoint2D)) {
				PropertyField ("Property", _frictionProperty, _frictionProperties, _frictionValues);
				switch ((SetJoint2DProperty.FrictionJointProperty)_frictionProperty.enumValueIndex) {
					case SetJoint2DProperty.FrictionJointProperty.Anchor:
					case SetJoint2DProperty.FrictionJointProperty.ConnectedAnchor:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.FrictionJointProperty.AutoConfigureConnectedAnchor:
					case SetJoint2DProperty.FrictionJointProperty.EnableCollision:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.FrictionJointProperty.BreakForce:
					case SetJoint2DProperty.FrictionJointProperty.BreakTorque:
					case SetJoint2DProperty.FrictionJointProperty.MaxForce:
					case SetJoint2DProperty.FrictionJointProperty.MaxTorque:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.FrictionJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.HingeJoint2D)) {
				PropertyField ("Property", _hingeProperty, _hingeProperties, _hingeValues);
				switch ((SetJoint2DProperty.HingeJointProperty)_hingeProperty.enumValueIndex) {
					case SetJoint2DProperty.HingeJointProperty.Anchor:
					case SetJoint2DProperty.HingeJointProperty.ConnectedAnchor:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.HingeJointProperty.AutoConfigureConnectedAnchor:
					case SetJoint2DProperty.HingeJointProperty.EnableCollision:
					case SetJoint2DProperty.HingeJointProperty.UseLimits:
					case SetJoint2DProperty.HingeJointProperty.UseMotor:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.HingeJointProperty.BreakForce:
					case SetJoint2DProperty.HingeJointProperty.BreakTorque:
					case SetJoint2DProperty.HingeJointProperty.Limits_Max:
					case SetJoint2DProperty.HingeJointProperty.Limits_Min:
					case SetJoint2DProperty.HingeJointProperty.Motor_MaxTorque:
					case SetJoint2DProperty.HingeJointProperty.Motor_Speed:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.HingeJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.RelativeJoint2D)) {
				PropertyField ("Property", _relativeProperty, _relativeProperties, _relativeValues);
				switch ((SetJoint2DProperty.RelativeJointProperty)_relativeProperty.enumValueIndex) {
					// Linear Offset is RelativeJoint2D's only Vector2 property; Angular Offset is
					// a float and is drawn with the force and torque limits below.
					case SetJoint2DProperty.RelativeJointProperty.LinearOffset:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.RelativeJointProperty.AutoConfigureOffset:
					case SetJoint2DProperty.RelativeJointProperty.EnableCollision:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.RelativeJointProperty.AngularOffset:
					case SetJoint2DProperty.RelativeJointProperty.CorrectionScale:
					case SetJoint2DProperty.RelativeJointProperty.BreakForce:
					case SetJoint2DProperty.RelativeJointProperty.BreakTorque:
					case SetJoint2DProperty.RelativeJointProperty.MaxForce:
					case SetJoint2DProperty.RelativeJointProperty.MaxTorque:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.RelativeJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.SliderJoint2D)) {
				PropertyField ("Property", _sliderProperty, _sliderProperties, _sliderValues);
				switch ((SetJoint2DProperty.SliderJointProperty)_sliderProperty.enumValueIndex) {
					case SetJoint2DProperty.SliderJointProperty.Anchor:
					case SetJoint2DProperty.SliderJointProperty.ConnectedAnchor:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.SliderJointProperty.AutoConfigureAngle:
					case SetJoint2DProperty.SliderJointProperty.AutoConfigureConnectedAnchor:
					case SetJoint2DProperty.SliderJointProperty.EnableCollision:
					case SetJoint2DProperty.SliderJointProperty.UseLimits:
					case SetJoint2DProperty.SliderJointProperty.UseMotor:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					// On SliderJoint2D, Angle belongs to the float group, while Auto Configure
					// Angle is a toggle above.
					case SetJoint2DProperty.SliderJointProperty.Angle:
					case SetJoint2DProperty.SliderJointProperty.BreakForce:
					case SetJoint2DProperty.SliderJointProperty.BreakTorque:
					case SetJoint2DProperty.SliderJointProperty.Limits_Max:
					case SetJoint2DProperty.SliderJointProperty.Limits_Min:
					case SetJoint2DProperty.SliderJointProperty.Motor_MaxTorque:
					case SetJoint2DProperty.SliderJointProperty.Motor_Speed:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.SliderJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.SpringJoint2D)) {
				PropertyField ("Property", _springProperty, _springProperties, _springValues);
				switch ((SetJoint2DProperty.SpringJointProperty)_springProperty.enumValueIndex) {
					case SetJoint2DProperty.SpringJointProperty.Anchor:
					case SetJoint2DProperty.SpringJointProperty.ConnectedAnchor:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.SpringJointProperty.AutoConfigureConnectedAnchor:
					case SetJoint2DProperty.SpringJointProperty.AutoConfigureDistance:
					case SetJoint2DProperty.SpringJointProperty.EnableCollision:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.SpringJointProperty.BreakForce:
					case SetJoint2DProperty.SpringJointProperty.BreakTorque:
					case SetJoint2DProperty.SpringJointProperty.DampingRatio:
					case SetJoint2DProperty.SpringJointProperty.Distance:
					case SetJoint2DProperty.SpringJointProperty.Frequency:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.SpringJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.TargetJoint2D)) {
				PropertyField ("Property", _targetProperty, _targetProperties, _targetValues);
				switch ((SetJoint2DProperty.TargetJointProperty)_targetProperty.enumValueIndex) {
					// On TargetJoint2D, both Anchor and the Target point are Vector2 values.
					case SetJoint2DProperty.TargetJointProperty.Anchor:
					case SetJoint2DProperty.TargetJointProperty.Target:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.TargetJointProperty.AutoConfigureTarget:
					case SetJoint2DProperty.TargetJointProperty.EnableCollision:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.TargetJointProperty.BreakForce:
					case SetJoint2DProperty.TargetJointProperty.BreakTorque:
					case SetJoint2DProperty.TargetJointProperty.DampingRatio:
					case SetJoint2DProperty.TargetJointProperty.Frequency:
					case SetJoint2DProperty.TargetJointProperty.MaxForce:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.TargetJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			} else if (type == typeof (UnityEngine.WheelJoint2D)) {
				PropertyField ("Property", _wheelProperty, _wheelProperties, _wheelValues);
				switch ((SetJoint2DProperty.WheelJointProperty)_wheelProperty.enumValueIndex) {
					case SetJoint2DProperty.WheelJointProperty.Anchor:
					case SetJoint2DProperty.WheelJointProperty.ConnectedAnchor:
						PropertyField ("Value", _vector2Value, _valueVar);
						break;
					case SetJoint2DProperty.WheelJointProperty.AutoConfigureConnectedAnchor:
					case SetJoint2DProperty.WheelJointProperty.EnableCollision:
					case SetJoint2DProperty.WheelJointProperty.UseMotor:
						PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
						break;
					case SetJoint2DProperty.WheelJointProperty.BreakForce:
					case SetJoint2DProperty.WheelJointProperty.BreakTorque:
					case SetJoint2DProperty.WheelJointProperty.Motor_MaxTorque:
					case SetJoint2DProperty.WheelJointProperty.Motor_Speed:
					// WheelJoint2D's suspension angle, damping ratio and frequency are all drawn
					// as floats.
					case SetJoint2DProperty.WheelJointProperty.Suspension_Angle:
					case SetJoint2DProperty.WheelJointProperty.Suspension_DampingRatio:
					case SetJoint2DProperty.WheelJointProperty.Suspension_Frequency:
						PropertyField ("Value", _floatValue, _valueVar);
						break;
					case SetJoint2DProperty.WheelJointProperty.ConnectedBody:
						PropertyField ("Value", _rigidbodyValue, _valueVar, typeof (UnityEngine.Rigidbody2D));
						break;
				}
			}
		}
	}
}

/*
 * Draws the inspector for the GetJoint2DProperty function. The user picks a 2D joint, either as a
 * direct reference or through a variable, then picks which joint property to read, and the output
 * slot is typed to match that property. OnActionGUI first resolves the joint. It then takes the
 * joint's concrete runtime type or, when no joint resolves, the variable's declared type. That
 * type selects one of ten label/value tables and its stored selector, and a switch on the selected
 * entry passes Float, Boolean, Vector2, Rigidbody2D or JointLimitState2D to OutputField. Only the
 * base Joint2D branch writes to other selectors, copying its index into all nine subtype
 * selectors.
 */
using System;
using UnityEngine;
using UnityEditor;
using PelreLia;

namespace PelreLia
{
#region Fields
	using JointProperty = GetJoint2DProperty.JointProperty;
	using DistanceJointProperty = GetJoint2DProperty.DistanceJointProperty;
	using FixedJointProperty = GetJoint2DProperty.FixedJointProperty;
	using FrictionJointProperty = GetJoint2DProperty.FrictionJointProperty;
	using HingeJointProperty = GetJoint2DProperty.HingeJointProperty;
	using RelativeJointProperty = GetJoint2DProperty.RelativeJointProperty;
	using SliderJointProperty = GetJoint2DProperty.SliderJointProperty;
	using SpringJointProperty = GetJoint2DProperty.SpringJointProperty;
	using TargetJointProperty = GetJoint2DProperty.TargetJointProperty;
	using WheelJointProperty = GetJoint2DProperty.WheelJointProperty;
#endregion

#region Editor
	/// <summary>
	/// Registers this class as the inspector for GetJoint2DProperty; the true argument makes Unity
	/// also use it for classes derived from GetJoint2DProperty.
	/// </summary>
	[CustomEditor(typeof(GetJoint2DProperty), true)]
	internal sealed class GetJoint2DPropertyEditor : FunctionEditor
	{
		/// <summary>
		/// Popup labels used when the resolved source type is exactly Joint2D, limited to six
		/// properties. Entry i is shown for the value at position i of _jointValues.
		/// </summary>
		private static readonly string[] _jointProperties =
		{
			 "Break Force"
			,"Break Torque"
			,"Connected Body"
			,"Enable Collision"
			,"Reaction Force"
			,"Reaction Torque"
		};
		/// <summary>
		/// Enum values paired by position with _jointProperties and handed to the same
		/// PropertyField call. Both arrays must keep the same length and order whenever an entry is
		/// added, removed or moved.
		/// </summary>
		private static readonly int[] _jointValues =
		{
			 (int)JointProperty.BreakForce
			,(int)JointProperty.BreakTorque
			,(int)JointProperty.ConnectedBody
			,(int)JointProperty.EnableCollision
			,(int)JointProperty.ReactionForce
			,(int)JointProperty.ReactionTorque
		};
		/// <summary>
		/// Labels for a DistanceJoint2D source: the six base properties plus anchors, the two
		/// auto-configure flags and Distance.
		/// </summary>
		private static readonly string[] _distanceProperties =
		{
			 "Anchor"
			,"Auto Configure Connected Anchor"
			,"Auto Configure Distance"
			,"Break Force"
			,"Break Torque"
			,"Connected Anchor"
			,"Connected Body"
			,"Distance"
			,"Enable Collision"
			,"Reaction Force"
			,"Reaction Torque"
		};
		/// <summary>
		/// Paired by position with _distanceProperties. A new entry also needs a case in the
		/// DistanceJoint2D switch below, otherwise selecting it draws no output field.
		/// </summary>
		private static readonly int[] _distanceValues =
		{
			 (int)DistanceJointProperty.Anchor
			,(int)DistanceJointProperty.AutoConfigureConnectedAnchor
			,(int)DistanceJointProperty.AutoConfigureDistance
			,(int)DistanceJointProperty.BreakForce
			,(int)DistanceJointProperty.BreakTorque
			,(int)DistanceJointProperty.ConnectedAnchor
			,(int)DistanceJointProperty.ConnectedBody
			,(int)DistanceJointProperty.Distance
			,(int)DistanceJointProperty.EnableCollision
			,(int)DistanceJointProperty.ReactionForce
			,(int)DistanceJointProperty.ReactionTorque
		};
		/// <summary>
		/// Labels for a FixedJoint2D source, which adds Damping Ratio, Frequency and Reference
		/// Angle to the anchor set.
		/// </summary>
		private static readonly string[] _fixedProperties =
		{
			 "Anchor"
			,"Auto Configure Connected Anchor"
			,"Break Force"
			,"Break Torque"
			,"Connected Anchor"
			,"Connected Body"
			,"Damping Ratio"
			,"Enable Collision"
			,"Frequency"
			,"Reaction Force"
			,"Reaction Torque"
			,"Reference Angle"
		};
		/// <summary>
		/// Paired by position with _fixedProperties; keep length and order in step with the labels.
		/// </summary>
		private static readonly int[] _fixedValues =
		{
			 (int)FixedJointProperty.Anchor
			,(int)FixedJointProperty.AutoConfigureConnectedAnchor
			,(int)FixedJointProperty.BreakForce
			,(int)FixedJointProperty.BreakTorque
			,(int)FixedJointProperty.ConnectedAnchor
			,(int)FixedJointProperty.ConnectedBody
			,(int)FixedJointProperty.DampingRatio
			,(int)FixedJointProperty.EnableCollision
			,(int)FixedJointProperty.Frequency
			,(int)FixedJointProperty.ReactionForce
			,(int)FixedJointProperty.ReactionTorque
			,(int)FixedJointProperty.ReferenceAngle
		};
		/// <summary>
		/// Labels for a FrictionJoint2D source, adding Max. Force and Max. Torque to the anchor
		/// set.
		/// </summary>
		private static readonly string[] _frictionProperties =
		{
			 "Anchor"
			,"Auto Configure Connected Anchor"
			,"Break Force"
			,"Break Torque"
			,"Connected Anchor"
			,"Connected Body"
			,"Enable Collision"
			,"Max. Force"
			,"Max. Torque"
			,"Reaction Force"
			,"Reaction Torque"
		};
		/// <summary>
		/// Paired by position with _frictionProperties; each value needs a matching case in the
		/// FrictionJoint2D switch to get an output field.
		/// </summary>
		private static readonly int[] _frictionValues =
		{
			 (int)FrictionJointProperty.Anchor
			,(int)FrictionJointProperty.AutoConfigureConnectedAnchor
			,(int)FrictionJointProperty.BreakForce
			,(int)FrictionJointProperty.BreakTorque
			,(int)FrictionJointProperty.ConnectedAnchor
			,(int)FrictionJointProperty.ConnectedBody
			,(int)FrictionJointProperty.EnableCollision
			,(int)FrictionJointProperty.MaxForce
			,(int)FrictionJointProperty.MaxTorque
			,(int)FrictionJointProperty.ReactionForce
			,(int)FrictionJointProperty.ReactionTorque
		};
		/// <summary>
		/// Labels for a HingeJoint2D source. The "Limits/" and "Motor/" prefixes group the limit
		/// and motor entries by name.
		/// </summary>
		private static readonly string[] _hingeProperties =
		{
			 "Anchor"
			,"Auto Configure Connected Anchor"
			,"Break Force"
			,"Break Torque"
			,"Connected Anchor"
			,"Connected Body"
			,"Enable Collision"
			,"JointAngle"
			,"JointSpeed"
			,"Limits/Max."
			,"Limits/Min."
			,"Limit State"
			,"Motor/Max. Torque"
			,"Motor/Speed"
			,"Reaction Force"
			,"Reaction Torque"
			,"Reference Angle"
			,"Use Limits"
			,"Use Motor"
		};
		/// <summary>
		/// Paired by position with _hingeProperties. The underscore names such as Limits_Max stand
		/// for the slash-prefixed labels at the same position.
		/// </summary>
		private static readonly int[] _hingeValues =
		{
			 (int)HingeJointProperty.Anchor
			,(int)HingeJointProperty.AutoConfigureConnectedAnchor
			,(int)HingeJointProperty.BreakForce
			,(int)HingeJointProperty.BreakTorque
			,(int)HingeJointProperty.ConnectedAnchor
			,(int)HingeJointProperty.ConnectedBody
			,(int)HingeJointProperty.EnableCollision
			,(int)HingeJointProperty.JointAngle
			,(int)HingeJointProperty.JointSpeed
			,(int)HingeJointProperty.Limits_Max
			,(int)HingeJointProperty.Limits_Min
			,(int)HingeJointProperty.LimitState
			,(int)HingeJointProperty.Motor_MaxTorque
			,(int)HingeJointProperty.Motor_Speed
			,(int)HingeJointProperty.ReactionForce
			,(int)HingeJointProperty.ReactionTorque
			,(int)HingeJointProperty.ReferenceAngle
			,(int)HingeJointProperty.UseLimits
			,(int)HingeJointProperty.UseMotor
		};
		/// <summary>
		/// Labels for a RelativeJoint2D source, which has no anchor entries and uses offsets,
		/// Correction Scale and Target instead.
		/// </summary>
		private static readonly string[] _relativeProperties =
		{
			 "Angular Offset"
			,"Auto Configure Offset"
			,"Break Force"
			,"Break Torque"
			,"Connected Body"
			,"Correction Scale"
			,"Enable Collision"
			,"Linear Offset"
			,"Max. Force"
			,"Max. Torque"
			,"Reaction Force"
			,"Reaction Torque"
			,"Target"
		};
		/// <summary>
		/// Paired by position with _relativeProperties; keep both arrays the same length.
		/// </summary>
		private static readonly int[] _relativeValues =
		{
			 (int)RelativeJointProperty.AngularOffset
			,(int)RelativeJointProperty.AutoConfigureOffset
			,(int)RelativeJointProperty.BreakForce
			,(int)RelativeJointProperty.BreakTorque
			,(int)RelativeJointProperty.ConnectedBody
			,(int)RelativeJointProperty.CorrectionScale
			,(int)RelativeJointProperty.EnableCollision
			,(int)RelativeJointProperty.LinearOffset
			,(int)RelativeJointProperty.MaxForce
			,(int)RelativeJointProperty.MaxTorque
			,(int)RelativeJointProperty.ReactionForce
			,(int)RelativeJointProperty.ReactionTorque
			,(int)RelativeJointProperty.Target
		};
		/// <summary>
		/// Labels for a SliderJoint2D source: the hinge-style limit and motor entries plus Angle,
		/// Auto Configure Angle and Joint Translation.
		/// </summary>
		private static readonly string[] _sliderProperties =
		{
			 "Anchor"
			,"Angle"
			,"Auto Configure Angle"
			,"Auto Configure Connected Anchor"
			,"Break Force"
			,"Break Torque"
			,"Connected Anchor"
			,"Connected Body"
			,"Enable Collision"
			,"Joint Speed"
			,"Joint Translation"
			,"Limits/Max."
			,"Limits/Min."
			,"Limit State"
			,"Motor/Max. Torque"
			,"Motor/Speed"
			,"Reaction Force"
			,"Reaction Torque"
			,"Reference Angle"
			,"Use Limits"
			,"Use Motor"
		};
		/// <summary>
		/// Paired by position with _sliderProperties; the SliderJoint2D switch below must cover any
		/// value added here.
		/// </summary>
		private static readonly int[] _sliderValues =
		{
			 (int)SliderJointProperty.Anchor
			,(int)SliderJointProperty.Angle
			,(int)SliderJointProperty.AutoConfigureAngle
			,(int)SliderJointProperty.AutoConfigureConnectedAnchor
			,(int)SliderJointProperty.BreakForce
			,(int)SliderJointProperty.BreakTorque
			,(int)SliderJointProperty.ConnectedAnchor
			,(int)SliderJointProperty.ConnectedBody
			,(int)SliderJointProperty.EnableCollision
			,(int)SliderJointProperty.JointSpeed
			,(int)SliderJointProperty.JointTranslation
			,(int)SliderJointProperty.Limits_Max
			,(int)SliderJointProperty.Limits_Min
			,(int)SliderJointProperty.LimitState
			,(int)SliderJointProperty.Motor_MaxTorque
			,(int)SliderJointProperty.Motor_Speed
			,(int)SliderJointProperty.ReactionForce
			,(int)SliderJointProperty.ReactionTorque
			,(int)SliderJointProperty.ReferenceAngle
			,(int)SliderJointProperty.UseLimits
			,(int)SliderJointProperty.UseMotor
		};
		/// <summary>
		/// Labels for a SpringJoint2D source: the distance-style entries plus Damping Ratio and
		/// Frequency.
		/// </summary>
		private static readonly string[] _springProperties =
		{
			 "Anchor"
			,"Auto Configure Connected Anchor"
			,"Auto Configure Distance"
			,"Break Force"
			,"Break Torque"
			,"Connected Anchor"
			,"Connected Body"
			,"Damping Ratio"
			,"Distance"
			,"Enable Collision"
			,"Frequency"
			,"Reaction Force"
			,"Reaction Torque"
		};
		/// <summary>
		/// Paired by position with _springProperties; keep length and order in step.
		/// </summary>
		private static readonly int[] _springValues =
		{
			 (int)SpringJointProperty.Anchor
			,(int)SpringJointProperty.AutoConfigureConnectedAnchor
			,(int)SpringJointProperty.AutoConfigureDistance
			,(int)SpringJointProperty.BreakForce
			,(int)SpringJointProperty.BreakTorque
			,(int)SpringJointProperty.ConnectedAnchor
			,(int)SpringJointProperty.ConnectedBody
			,(int)SpringJointProperty.DampingRatio
			,(int)SpringJointProperty.Distance
			,(int)SpringJointProperty.EnableCollision
			,(int)SpringJointProperty.Frequency
			,(int)SpringJointProperty.ReactionForce
			,(int)SpringJointProperty.ReactionTorque
		};
		/// <summary>
		/// Labels for a TargetJoint2D source, which has no connected anchor and instead exposes
		/// Target and Auto Configure Target.
		/// </summary>
		private static readonly string[] _targetProperties =
		{
			 "Anchor"
			,"Auto Configure Target"
			,"Break Force"
			,"Break Torque"
			,"Connected Body"
			,"Damping Ratio"
			,"Enable Collision"
			,"Frequency"
			,"Max. Force"
			,"Reaction Force"
			,"Reaction Torque"
			,"Target"
		};
		/// <summary>
		/// Paired by position with _targetProperties; keep both arrays the same length.
		/// </summary>
		private static readonly int[] _targetValues =
		{
			 (int)TargetJointProperty.Anchor
			,(int)TargetJointProperty.AutoConfigureTarget
			,(int)TargetJointProperty.BreakForce
			,(int)TargetJointProperty.BreakTorque
			,(int)TargetJointProperty.ConnectedBody
			,(int)TargetJointProperty.DampingRatio
			,(int)TargetJointProperty.EnableCollision
			,(int)TargetJointProperty.Frequency
			,(int)TargetJointProperty.MaxForce
			,(int)TargetJointProperty.ReactionForce
			,(int)TargetJointProperty.ReactionTorque
			,(int)TargetJointProperty.Target
		};
		/// <summary>
		/// Labels for a WheelJoint2D source, with motor entries under "Motor/" and suspension
		/// entries under "Suspension/".
		/// </summary>
		private static readonly string[] _wheelProperties =
		{
			 "Anchor"
			,"Auto Configure Connected Anchor"
			,"Break Force"
			,"Break Torque"
			,"Connected Anchor"
			,"Connected Body"
			,"Enable Collision"
			,"Joint Angle"
			,"Joint Linear Speed"
			,"Joint Speed"
			,"Joint Translation"
			,"Motor/Max. Torque"
			,"Motor/Speed"
			,"Reaction Force"
			,"Reaction Torque"
			,"Suspension/Angle"
			,"Suspension/Damping Ratio"
			,"Suspension/Frequency"
			,"Use Motor"
		};
		/// <summary>
		/// Paired by position with _wheelProperties; each value needs a case in the WheelJoint2D
		/// switch below to get an output field.
		/// </summary>
		private static readonly int[] _wheelValues =
		{
			 (int)WheelJointProperty.Anchor
			,(int)WheelJointProperty.AutoConfigureConnectedAnchor
			,(int)WheelJointProperty.BreakForce
			,(int)WheelJointProperty.BreakTorque
			,(int)WheelJointProperty.ConnectedAnchor
			,(int)WheelJointProperty.ConnectedBody
			,(int)WheelJointProperty.EnableCollision
			,(int)WheelJointProperty.JointAngle
			,(int)WheelJointProperty.JointLinearSpeed
			,(int)WheelJointProperty.JointSpeed
			,(int)WheelJointProperty.JointTranslation
			,(int)WheelJointProperty.Motor_MaxTorque
			,(int)WheelJointProperty.Motor_Speed
			,(int)WheelJointProperty.ReactionForce
			,(int)WheelJointProperty.ReactionTorque
			,(int)WheelJointProperty.Suspension_Angle
			,(int)WheelJointProperty.Suspension_DampingRatio
			,(int)WheelJointProperty.Suspension_Frequency
			,(int)WheelJointProperty.UseMotor
		};

		/// <summary>
		/// _source holds a directly assigned joint reference and _sourceVar a variable that can
		/// supply one; both are passed to one PropertyField call.
		/// </summary>
		SerializedProperty _source;
		SerializedProperty _sourceVar;
		/// <summary>
		/// One selector per label table. Each keeps its own choice, so the selection made for one
		/// joint type is stored apart from the others, and each switch below reads its selector
		/// through enumValueIndex.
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
		/// Runs on each inspector redraw. It draws the source, resolves a type, then draws at most
		/// one property popup and at most one output field, so the output type is recomputed from
		/// the current source and selection on every pass.
		/// </summary>
		protected override void OnActionGUI()
		{
			// Joint2D is passed as the accepted type for both the reference and the variable.
			PropertyField("Source", _source, _sourceVar, typeof(UnityEngine.Joint2D));

			var sourceVar = _sourceVar.AsVariable();
			// The as cast gives null when nothing is assigned or the reference is not a Joint2D.
			var sourceValue = _source.objectReferenceValue as UnityEngine.Joint2D;
			// The variable's GetValue receives the direct reference, and its result replaces it; a
			// result that is not a Joint2D becomes null through the cast.
			sourceValue = sourceVar.GetValue(sourceValue) as UnityEngine.Joint2D;

			// A live joint is preferred because GetType yields its concrete class, while
			// sourceVar.type is only the variable's declared type. With neither available, the
			// method returns before drawing any property popup or output field.
			Type sourceType = null;
			if (sourceValue != null)
				sourceType = sourceValue.GetType();
			else if (sourceVar != null)
				sourceType = sourceVar.type;
			else
				return;

			// Types are compared with ==, so only these ten exact types match. Any other resolved
			// type falls through every branch and gets neither a property popup nor an output
			// field.
			if (sourceType == typeof(UnityEngine.Joint2D))
			{
				PropertyField("Property", _jointProperty, _jointProperties, _jointValues);
				// The stored enumValueIndex is cast straight to JointProperty to choose the case.
				switch ((JointProperty)_jointProperty.enumValueIndex)
				{
					// Each base case types the output and then writes the same index into all nine
					// subtype selectors. For example, choosing Reaction Force stores 4 in every
					// one of them, and that stored index is what a concrete-type branch reads on a
					// later pass.
					case JointProperty.BreakForce:
						OutputField(DataType.Float);
						_distanceProperty.enumValueIndex = 0;
						_fixedProperty.enumValueIndex = 0;
						_frictionProperty.enumValueIndex = 0;
						_hingeProperty.enumValueIndex = 0;
						_relativeProperty.enumValueIndex = 0;
						_sliderProperty.enumValueIndex = 0;
						_springProperty.enumValueIndex = 0;
						_targetProperty.enumValueIndex = 0;
						_wheelProperty.enumValueIndex = 0;
						break;
					case JointProperty.BreakTorque:
						OutputField(DataType.Float);
						_distanceProperty.enumValueIndex = 1;
						_fixedProperty.enumValueIndex = 1;
						_frictionProperty.enumValueIndex = 1;
						_hingeProperty.enumValueIndex = 1;
						_relativeProperty.enumValueIndex = 1;
						_sliderProperty.enumValueIndex = 1;
						_springProperty.enumValueIndex = 1;
						_targetProperty.enumValueIndex = 1;
						_wheelProperty.enumValueIndex = 1;
						break;
					case JointProperty.ConnectedBody:
						// Connected Body is the only base property with an object output, so
						// OutputField gets a System.Type here instead of a DataType.
						OutputField(typeof(UnityEngine.Rigidbody2D));
						_distanceProperty.enumValueIndex = 2;
						_fixedProperty.enumValueIndex = 2;
						_frictionProperty.enumValueIndex = 2;
						_hingeProperty.enumValueIndex = 2;
						_relativeProperty.enumValueIndex = 2;
						_sliderProperty.enumValueIndex = 2;
						_springProperty.enumValueIndex = 2;
						_targetProperty.enumValueIndex = 2;
						_wheelProperty.enumValueIndex = 2;
						break;
					case JointProperty.EnableCollision:
						OutputField(DataType.Boolean);
						_distanceProperty.enumValueIndex = 3;
						_fixedProperty.enumValueIndex = 3;
						_frictionProperty.enumValueIndex = 3;
						_hingeProperty.enumValueIndex = 3;
						_relativeProperty.enumValueIndex = 3;
						_sliderProperty.enumValueIndex = 3;
						_springProperty.enumValueIndex = 3;
						_targetProperty.enumValueIndex = 3;
						_wheelProperty.enumValueIndex = 3;
						break;
					case JointProperty.ReactionForce:
						// Reaction Force is the only base property with a vector output.
						OutputField(DataType.Vector2);
						_distanceProperty.enumValueIndex = 4;
						_fixedProperty.enumValueIndex = 4;
						_frictionProperty.enumValueIndex = 4;
						_hingeProperty.enumValueIndex = 4;
						_relativeProperty.enumValueIndex = 4;
						_sliderProperty.enumValueIndex = 4;
						_springProperty.enumValueIndex = 4;
						_targetProperty.enumValueIndex = 4;
						_wheelProperty.enumValueIndex = 4;
						break;
					case JointProperty.ReactionTorque:
						OutputField(DataType.Float);
						_distanceProperty.enumValueIndex = 5;
						_fixedProperty.enumValueIndex = 5;
						_frictionProperty.enumValueIndex = 5;
						_hingeProperty.enumValueIndex = 5;
						_relativeProperty.enumValueIndex = 5;
						_sliderProperty.enumValueIndex = 5;
						_springProperty.enumValueIndex = 5;
						_targetProperty.enumValueIndex = 5;
						_wheelProperty.enumValueIndex = 5;
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.DistanceJoint2D))
			{
				// Draws the distance table. The cases below group properties by output type:
				// points and forces as Vector2, flags as Boolean, scalars as Float and the
				// connected body as Rigidbody2D.
				PropertyField("Property", _distanceProperty, _distanceProperties, _distanceValues);
				switch ((DistanceJointProperty)_distanceProperty.enumValueIndex)
				{
					// Reaction force and both anchor points are 2D vectors.
					case DistanceJointProperty.ReactionForce:
					case DistanceJointProperty.Anchor:
					case DistanceJointProperty.ConnectedAnchor:
						OutputField(DataType.Vector2);
						break;
					// Collision and auto-configure settings are on/off flags.
					case DistanceJointProperty.EnableCollision:
					case DistanceJointProperty.AutoConfigureConnectedAnchor:
					case DistanceJointProperty.AutoConfigureDistance:
						OutputField(DataType.Boolean);
						break;
					// Break thresholds, reaction torque and Distance are scalars.
					case DistanceJointProperty.BreakForce:
					case DistanceJointProperty.BreakTorque:
					case DistanceJointProperty.ReactionTorque:
					case DistanceJointProperty.Distance:
						OutputField(DataType.Float);
						break;
					// The connected body output is typed as the Rigidbody2D component.
					case DistanceJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.FixedJoint2D))
			{
				// For fixed joints, Damping Ratio, Frequency and Reference Angle join the Float
				// group; the other groups match the distance joint's.
				PropertyField("Property", _fixedProperty, _fixedProperties, _fixedValues);
				switch ((FixedJointProperty)_fixedProperty.enumValueIndex)
				{
					case FixedJointProperty.ReactionForce:
					case FixedJointProperty.Anchor:
					case FixedJointProperty.ConnectedAnchor:
						OutputField(DataType.Vector2);
						break;
					case FixedJointProperty.EnableCollision:
					case FixedJointProperty.AutoConfigureConnectedAnchor:
						OutputField(DataType.Boolean);
						break;
					case FixedJointProperty.BreakForce:
					case FixedJointProperty.BreakTorque:
					case FixedJointProperty.ReactionTorque:
					case FixedJointProperty.DampingRatio:
					case FixedJointProperty.Frequency:
					case FixedJointProperty.ReferenceAngle:
						OutputField(DataType.Float);
						break;
					case FixedJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.FrictionJoint2D))
			{
				// For friction joints, Max. Force and Max. Torque join the Float group.
				PropertyField("Property", _frictionProperty, _frictionProperties, _frictionValues);
				switch ((FrictionJointProperty)_frictionProperty.enumValueIndex)
				{
					case FrictionJointProperty.ReactionForce:
					case FrictionJointProperty.Anchor:
					case FrictionJointProperty.ConnectedAnchor:
						OutputField(DataType.Vector2);
						break;
					case FrictionJointProperty.EnableCollision:
					case FrictionJointProperty.AutoConfigureConnectedAnchor:
						OutputField(DataType.Boolean);
						break;
					case FrictionJointProperty.BreakForce:
					case FrictionJointProperty.BreakTorque:
					case FrictionJointProperty.ReactionTorque:
					case FrictionJointProperty.MaxForce:
					case FrictionJointProperty.MaxTorque:
						OutputField(DataType.Float);
						break;
					case FrictionJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.HingeJoint2D))
			{
				// Hinge and slider are the only tables with Limit State, which is typed as
				// JointLimitState2D rather than a float.
				PropertyField("Property", _hingeProperty, _hingeProperties, _hingeValues);
				switch ((HingeJointProperty)_hingeProperty.enumValueIndex)
				{
					case HingeJointProperty.ReactionForce:
					case HingeJointProperty.Anchor:
					case HingeJointProperty.ConnectedAnchor:
						OutputField(DataType.Vector2);
						break;
					case HingeJointProperty.EnableCollision:
					case HingeJointProperty.AutoConfigureConnectedAnchor:
					// Use Limits and Use Motor are flags, so they join the Boolean group.
					case HingeJointProperty.UseLimits:
					case HingeJointProperty.UseMotor:
						OutputField(DataType.Boolean);
						break;
					case HingeJointProperty.BreakForce:
					case HingeJointProperty.BreakTorque:
					case HingeJointProperty.ReactionTorque:
					// Joint readings, limits and motor settings all give Float output.
					case HingeJointProperty.JointAngle:
					case HingeJointProperty.JointSpeed:
					case HingeJointProperty.Limits_Max:
					case HingeJointProperty.Limits_Min:
					case HingeJointProperty.Motor_MaxTorque:
					case HingeJointProperty.Motor_Speed:
					case HingeJointProperty.ReferenceAngle:
						OutputField(DataType.Float);
						break;
					case HingeJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
					// Limit State outputs the JointLimitState2D enum, so it takes a System.Type.
					case HingeJointProperty.LimitState:
						OutputField(typeof(UnityEngine.JointLimitState2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.RelativeJoint2D))
			{
				// Relative joints have no anchors, so Linear Offset and Target fill the Vector2
				// group, and Angular Offset and Correction Scale fill the Float group.
				PropertyField("Property", _relativeProperty, _relativeProperties, _relativeValues);
				switch ((RelativeJointProperty)_relativeProperty.enumValueIndex)
				{
					case RelativeJointProperty.ReactionForce:
					case RelativeJointProperty.LinearOffset:
					case RelativeJointProperty.Target:
						OutputField(DataType.Vector2);
						break;
					case RelativeJointProperty.EnableCollision:
					case RelativeJointProperty.AutoConfigureOffset:
						OutputField(DataType.Boolean);
						break;
					case RelativeJointProperty.BreakForce:
					case RelativeJointProperty.BreakTorque:
					case RelativeJointProperty.ReactionTorque:
					case RelativeJointProperty.AngularOffset:
					case RelativeJointProperty.CorrectionScale:
					case RelativeJointProperty.MaxForce:
					case RelativeJointProperty.MaxTorque:
						OutputField(DataType.Float);
						break;
					case RelativeJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.SliderJoint2D))
			{
				// The slider adds Auto Configure Angle to the Boolean group, and Angle and Joint
				// Translation to the Float group.
				PropertyField("Property", _sliderProperty, _sliderProperties, _sliderValues);
				switch ((SliderJointProperty)_sliderProperty.enumValueIndex)
				{
					case SliderJointProperty.ReactionForce:
					case SliderJointProperty.Anchor:
					case SliderJointProperty.ConnectedAnchor:
						OutputField(DataType.Vector2);
						break;
					case SliderJointProperty.EnableCollision:
					case SliderJointProperty.AutoConfigureConnectedAnchor:
					case SliderJointProperty.AutoConfigureAngle:
					case SliderJointProperty.UseLimits:
					case SliderJointProperty.UseMotor:
						OutputField(DataType.Boolean);
						break;
					case SliderJointProperty.BreakForce:
					case SliderJointProperty.BreakTorque:
					case SliderJointProperty.ReactionTorque:
					case SliderJointProperty.Angle:
					case SliderJointProperty.JointSpeed:
					case SliderJointProperty.JointTranslation:
					case SliderJointProperty.Limits_Max:
					case SliderJointProperty.Limits_Min:
					case SliderJointProperty.Motor_MaxTorque:
					case SliderJointProperty.Motor_Speed:
					case SliderJointProperty.ReferenceAngle:
						OutputField(DataType.Float);
						break;
					case SliderJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
					// As with the hinge, Limit State is typed as JointLimitState2D.
					case SliderJointProperty.LimitState:
						OutputField(typeof(UnityEngine.JointLimitState2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.SpringJoint2D))
			{
				// Spring cases match the distance joint's, plus Damping Ratio and Frequency as
				// floats.
				PropertyField("Property", _springProperty, _springProperties, _springValues);
				switch ((SpringJointProperty)_springProperty.enumValueIndex)
				{
					case SpringJointProperty.ReactionForce:
					case SpringJointProperty.Anchor:
					case SpringJointProperty.ConnectedAnchor:
						OutputField(DataType.Vector2);
						break;
					case SpringJointProperty.EnableCollision:
					case SpringJointProperty.AutoConfigureConnectedAnchor:
					case SpringJointProperty.AutoConfigureDistance:
						OutputField(DataType.Boolean);
						break;
					case SpringJointProperty.BreakForce:
					case SpringJointProperty.BreakTorque:
					case SpringJointProperty.ReactionTorque:
					case SpringJointProperty.DampingRatio:
					case SpringJointProperty.Distance:
					case SpringJointProperty.Frequency:
						OutputField(DataType.Float);
						break;
					case SpringJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.TargetJoint2D))
			{
				// For target joints, Target is a Vector2 point and Auto Configure Target is a
				// flag.
				PropertyField("Property", _targetProperty, _targetProperties, _targetValues);
				switch ((TargetJointProperty)_targetProperty.enumValueIndex)
				{
					case TargetJointProperty.ReactionForce:
					case TargetJointProperty.Anchor:
					case TargetJointProperty.Target:
						OutputField(DataType.Vector2);
						break;
					case TargetJointProperty.EnableCollision:
					case TargetJointProperty.AutoConfigureTarget:
						OutputField(DataType.Boolean);
						break;
					case TargetJointProperty.BreakForce:
					case TargetJointProperty.BreakTorque:
					case TargetJointProperty.ReactionTorque:
					case TargetJointProperty.DampingRatio:
					case TargetJointProperty.Frequency:
					case TargetJointProperty.MaxForce:
						OutputField(DataType.Float);
						break;
					case TargetJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
				}
			}
			else if (sourceType == typeof(UnityEngine.WheelJoint2D))
			{
				// Wheel has the largest Float group: joint readings, motor and suspension settings
				// all give float output.
				PropertyField("Property", _wheelProperty, _wheelProperties, _wheelValues);
				switch ((WheelJointProperty)_wheelProperty.enumValueIndex)
				{
					case WheelJointProperty.ReactionForce:
					case WheelJointProperty.Anchor:
					case WheelJointProperty.ConnectedAnchor:
						OutputField(DataType.Vector2);
						break;
					case WheelJointProperty.EnableCollision:
					case WheelJointProperty.AutoConfigureConnectedAnchor:
					case WheelJointProperty.UseMotor:
						OutputField(DataType.Boolean);
						break;
					case WheelJointProperty.BreakForce:
					case WheelJointProperty.BreakTorque:
					case WheelJointProperty.ReactionTorque:
					case WheelJointProperty.JointSpeed:
					case WheelJointProperty.JointTranslation:
					case WheelJointProperty.Motor_MaxTorque:
					case WheelJointProperty.Motor_Speed:
					// The suspension entries are the ones labelled with the "Suspension/" prefix.
					case WheelJointProperty.Suspension_Angle:
					case WheelJointProperty.Suspension_DampingRatio:
					case WheelJointProperty.Suspension_Frequency:
					case WheelJointProperty.JointAngle:
					case WheelJointProperty.JointLinearSpeed:
						OutputField(DataType.Float);
						break;
					case WheelJointProperty.ConnectedBody:
						OutputField(typeof(UnityEngine.Rigidbody2D));
						break;
				}
			}
		}
	}
#endregion

}

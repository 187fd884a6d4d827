/*
 * Reads one property of a 2D physics joint and writes it into the inherited _output. The joint
 * comes from the serialized _source reference or, when that is null, from _sourceVar, and OnReset
 * pre-fills _source from the same GameObject. OnExecute tries each supported concrete joint type
 * in turn. The first type that matches decides which selection field is read; the method then
 * switches on that field, writes a single value and returns. Every per-type enum starts with the
 * same six Joint2D properties, followed by the members specific to that joint type. Boolean
 * properties are written with SetToggleValue and all other values with SetValue.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// An empty AddComponentMenu path keeps this component out of Unity's Add Component menu. The
    /// two Help attributes pair a language code with the description text for that language.
    /// </summary>
    [AddComponentMenu("")]
    [Help("es", "Lee una propiedad del componente Joint 2D especificado.")]
    [Help("en", "Gets a property of the specified Joint 2D component.")]
    public sealed class GetJoint2DProperty : Function
    {
        /// <summary>
        /// The six shared Joint2D properties, in the order every per-type enum repeats them, so the
        /// values 0 to 5 name the same property in each enum.
        /// </summary>
        public enum JointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque
        }

        /// <summary>
        /// Values 6 to 8 are the anchored-joint members and 9 to 10 belong to the distance joint
        /// itself, so Distance is stored as 10.
        /// </summary>
        public enum DistanceJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            /// <summary>
            /// The anchored-joint group starts at value 6 here and in most other enums, but not in
            /// the relative joint enum.
            /// </summary>
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            AutoConfigureDistance,
            Distance
        }

        /// <summary>
        /// After the shared and anchored members, values 9 to 11 select the fixed joint's spring
        /// settings and its reference angle.
        /// </summary>
        public enum FixedJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            DampingRatio,
            Frequency,
            ReferenceAngle
        }

        /// <summary>
        /// The friction joint adds only its two limits, MaxForce at 9 and MaxTorque at 10.
        /// </summary>
        public enum FrictionJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            MaxForce,
            MaxTorque
        }

        /// <summary>
        /// Names with an underscore, such as Limits_Max or Motor_Speed, select one field inside the
        /// struct-valued limits or motor property rather than a whole property.
        /// </summary>
        public enum HingeJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            JointAngle,
            JointSpeed,
            Limits_Max,
            Limits_Min,
            LimitState,
            Motor_MaxTorque,
            Motor_Speed,
            ReferenceAngle,
            UseLimits,
            UseMotor
        }

        /// <summary>
        /// This enum has no anchored-joint group, so AngularOffset takes value 6. The same stored
        /// number therefore means Anchor in most of the other enums but AngularOffset here.
        /// </summary>
        public enum RelativeJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            AngularOffset,
            AutoConfigureOffset,
            CorrectionScale,
            LinearOffset,
            MaxForce,
            MaxTorque,
            Target
        }

        /// <summary>
        /// This enum follows the hinge layout but adds Angle, AutoConfigureAngle and
        /// JointTranslation for the slider's movement axis, giving 21 members in total.
        /// </summary>
        public enum SliderJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            Angle,
            AutoConfigureAngle,
            JointSpeed,
            JointTranslation,
            Limits_Max,
            Limits_Min,
            LimitState,
            Motor_MaxTorque,
            Motor_Speed,
            ReferenceAngle,
            UseLimits,
            UseMotor
        }

        /// <summary>
        /// This enum covers the same distance settings as the distance joint enum, plus
        /// DampingRatio and Frequency. The shared names get different numbers, for example Distance
        /// is 10 there and 12 here.
        /// </summary>
        public enum SpringJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            AutoConfigureDistance,
            DampingRatio,
            Distance,
            Frequency
        }

        /// <summary>
        /// Anchor sits at value 6 as in the anchored enums, but the member after it is
        /// AutoConfigureTarget rather than AutoConfigureConnectedAnchor.
        /// </summary>
        public enum TargetJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            Anchor,
            AutoConfigureTarget,
            DampingRatio,
            Frequency,
            MaxForce,
            Target
        }

        /// <summary>
        /// The Suspension_ members read single fields of the wheel's suspension struct, in the same
        /// way that Motor_ reads fields of the motor struct.
        /// </summary>
        public enum WheelJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            ReactionForce,
            ReactionTorque,

            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            JointSpeed,
            JointTranslation,
            Motor_MaxTorque,
            Motor_Speed,
            Suspension_Angle,
            Suspension_DampingRatio,
            Suspension_Frequency,
            UseMotor,

            /// <summary>
            /// JointAngle and JointLinearSpeed come after UseMotor and take values 17 and 18. Unity
            /// stores a serialized enum field as its integer, so inserting new members before
            /// existing ones would shift the saved selection of components that already exist.
            /// </summary>
            JointAngle,
            JointLinearSpeed
        }

        /// <summary>
        /// Direct reference to the joint to read. OnReset fills it in, and OnExecute uses it ahead
        /// of _sourceVar.
        /// </summary>
        [SerializeField]
        Joint2D _source;
        /// <summary>
        /// Consulted only when _source is null at execution time.
        /// </summary>
        [SerializeField]
        Variable _sourceVar;

        [SerializeField]
        JointProperty _jointProperty;
        /// <summary>
        /// Each joint type keeps its own selection field. Changing which joint a component points
        /// at therefore never reinterprets another type's saved choice, because OnExecute reads
        /// only the field that matches the joint's runtime type.
        /// </summary>
        [SerializeField]
        DistanceJointProperty _distanceProperty;
        [SerializeField]
        FixedJointProperty _fixedProperty;
        [SerializeField]
        FrictionJointProperty _frictionProperty;
        [SerializeField]
        HingeJointProperty _hingeProperty;
        [SerializeField]
        RelativeJointProperty _relativeProperty;
        [SerializeField]
        SliderJointProperty _sliderProperty;
        [SerializeField]
        SpringJointProperty _springProperty;
        [SerializeField]
        TargetJointProperty _targetProperty;
        [SerializeField]
        WheelJointProperty _wheelProperty;




        /// <summary>
        /// Picks up a Joint2D on the same GameObject. GetComponent returns null when there is none,
        /// and returns one of them when several are attached, so a specific joint must be assigned
        /// by hand.
        /// </summary>
        protected override void OnReset()
        {
            _source = gameObject.GetComponent<Joint2D>();
        }

        /// <summary>
        /// Resolves the joint, matches it against the nine supported subclasses in a fixed order,
        /// and writes exactly one value to _output for the first match. Nothing is written when the
        /// joint cannot be resolved or its type is not one of the nine.
        /// </summary>
        protected override void OnExecute()
        {
            // A local copy is used so that a joint found through _sourceVar is used for this run
            // only and is never stored back into the serialized _source.
            var joint = _source;
            // Unity's overloaded equality treats a destroyed joint as null, so a joint that has
            // been destroyed also falls back to _sourceVar.
            if (joint == null)
                joint = _sourceVar.GetComponent<Joint2D>(_source);
            // With no joint from either source, the method returns before any write, leaving
            // _output untouched for this run.
            if (joint == null)
                return;

            // The as cast gives null for any other joint type, and the following null check moves
            // on to the next candidate type.
            DistanceJoint2D distance = joint as DistanceJoint2D;
            // Each matching block ends with return, so only the first matching type in this chain
            // is ever handled.
            if (distance != null)
            {
                switch (_distanceProperty)
                {
                    // Joint2D
                    case DistanceJointProperty.BreakForce:
                        // An unbreakable joint reports positive infinity here, and that value is
                        // written out unchanged.
                        _output.SetValue(distance.breakForce);
                        break;
                    case DistanceJointProperty.BreakTorque:
                        _output.SetValue(distance.breakTorque);
                        break;
                    case DistanceJointProperty.ConnectedBody:
                        // connectedBody is null when the joint is attached to a fixed point in the
                        // world instead of another rigidbody, so the written value can be null.
                        _output.SetValue(distance.connectedBody);
                        break;
                    case DistanceJointProperty.EnableCollision:
                        // Boolean properties go through SetToggleValue in every block. All other
                        // values go through SetValue, whatever their type.
                        _output.SetToggleValue(distance.enableCollision);
                        break;
                    case DistanceJointProperty.ReactionForce:
                        // The reaction values are produced by the physics simulation and change
                        // from step to step: reactionForce is a Vector2 and reactionTorque is a
                        // float.
                        _output.SetValue(distance.reactionForce);
                        break;
                    case DistanceJointProperty.ReactionTorque:
                        _output.SetValue(distance.reactionTorque);
                        break;
                    // AnchoredJoint2D
                    case DistanceJointProperty.Anchor:
                        // The anchor is in the joint body's local space, while connectedAnchor is
                        // in the connected body's local space.
                        _output.SetValue(distance.anchor);
                        break;
                    case DistanceJointProperty.AutoConfigureConnectedAnchor:
                        // When this is true, Unity derives connectedAnchor from the anchor itself,
                        // so the connectedAnchor read below reflects that derived value.
                        _output.SetToggleValue(distance.autoConfigureConnectedAnchor);
                        break;
                    case DistanceJointProperty.ConnectedAnchor:
                        _output.SetValue(distance.connectedAnchor);
                        break;
                    // DistanceJoint2D
                    case DistanceJointProperty.AutoConfigureDistance:
                        _output.SetToggleValue(distance.autoConfigureDistance);
                        break;
                    case DistanceJointProperty.Distance:
                        _output.SetValue(distance.distance);
                        break;
                }

                // This return stops the remaining casts from running once a distance joint has
                // been handled.
                return;
            }

            FixedJoint2D fixedJoint = joint as FixedJoint2D;
            if (fixedJoint != null)
            {
                // None of the switches has a default branch. Every declared member has a case, so
                // only a stored number outside the enum's members would leave _output unwritten.
                switch (_fixedProperty)
                {
                    // Joint2D
                    case FixedJointProperty.BreakForce:
                        _output.SetValue(fixedJoint.breakForce);
                        break;
                    case FixedJointProperty.BreakTorque:
                        _output.SetValue(fixedJoint.breakTorque);
                        break;
                    case FixedJointProperty.ConnectedBody:
                        _output.SetValue(fixedJoint.connectedBody);
                        break;
                    case FixedJointProperty.EnableCollision:
                        _output.SetToggleValue(fixedJoint.enableCollision);
                        break;
                    case FixedJointProperty.ReactionForce:
                        _output.SetValue(fixedJoint.reactionForce);
                        break;
                    case FixedJointProperty.ReactionTorque:
                        _output.SetValue(fixedJoint.reactionTorque);
                        break;
                    // AnchoredJoint2D
                    case FixedJointProperty.Anchor:
                        _output.SetValue(fixedJoint.anchor);
                        break;
                    case FixedJointProperty.AutoConfigureConnectedAnchor:
                        _output.SetToggleValue(fixedJoint.autoConfigureConnectedAnchor);
                        break;
                    case FixedJointProperty.ConnectedAnchor:
                        _output.SetValue(fixedJoint.connectedAnchor);
                        break;
                    // FixedJoint2D
                    case FixedJointProperty.DampingRatio:
                        // The fixed joint's spring settings are read as plain floats, with no
                        // conversion.
                        _output.SetValue(fixedJoint.dampingRatio);
                        break;
                    case FixedJointProperty.Frequency:
                        _output.SetValue(fixedJoint.frequency);
                        break;
                    case FixedJointProperty.ReferenceAngle:
                        // referenceAngle is a read-only angle in degrees.
                        _output.SetValue(fixedJoint.referenceAngle);
                        break;
                }

                return;
            }

            FrictionJoint2D friction = joint as FrictionJoint2D;
            if (friction != null)
            {
                // A friction joint reads the shared and anchored members exactly as the blocks
                // above do.
                switch (_frictionProperty)
                {
                    // Joint2D
                    case FrictionJointProperty.BreakForce:
                        _output.SetValue(friction.breakForce);
                        break;
                    case FrictionJointProperty.BreakTorque:
                        _output.SetValue(friction.breakTorque);
                        break;
                    case FrictionJointProperty.ConnectedBody:
                        _output.SetValue(friction.connectedBody);
                        break;
                    case FrictionJointProperty.EnableCollision:
                        _output.SetToggleValue(friction.enableCollision);
                        break;
                    case FrictionJointProperty.ReactionForce:
                        _output.SetValue(friction.reactionForce);
                        break;
                    case FrictionJointProperty.ReactionTorque:
                        _output.SetValue(friction.reactionTorque);
                        break;
                    // AnchoredJoint2D
                    case FrictionJointProperty.Anchor:
                        _output.SetValue(friction.anchor);
                        break;
                    case FrictionJointProperty.AutoConfigureConnectedAnchor:
                        _output.SetToggleValue(friction.autoConfigureConnectedAnchor);
                        break;
                    case FrictionJointProperty.ConnectedAnchor:
                        _output.SetValue(friction.connectedAnchor);
                        break;
                    // FrictionJoint2D
                    case FrictionJointProperty.MaxForce:
                        // These limits are the largest force and torque the friction joint
                        // applies.
                        _output.SetValue(friction.maxForce);
                        break;
                    case FrictionJointProperty.MaxTorque:
                        _output.SetValue(friction.maxTorque);
                        break;
                }

                return;
            }

            HingeJoint2D hinge = joint as HingeJoint2D;
            if (hinge != null)
            {
                // The hinge is the first block where some cases read a field inside a
                // struct-valued property instead of the property itself.
                switch (_hingeProperty)
                {
                    // Joint2D
                    case HingeJointProperty.BreakForce:
                        _output.SetValue(hinge.breakForce);
                        break;
                    case HingeJointProperty.BreakTorque:
                        _output.SetValue(hinge.breakTorque);
                        break;
                    case HingeJointProperty.ConnectedBody:
                        _output.SetValue(hinge.connectedBody);
                        break;
                    case HingeJointProperty.EnableCollision:
                        _output.SetToggleValue(hinge.enableCollision);
                        break;
                    case HingeJointProperty.ReactionForce:
                        _output.SetValue(hinge.reactionForce);
                        break;
                    case HingeJointProperty.ReactionTorque:
                        _output.SetValue(hinge.reactionTorque);
                        break;
                    // AnchoredJoint2D
                    case HingeJointProperty.Anchor:
                        _output.SetValue(hinge.anchor);
                        break;
                    case HingeJointProperty.AutoConfigureConnectedAnchor:
                        _output.SetToggleValue(hinge.autoConfigureConnectedAnchor);
                        break;
                    case HingeJointProperty.ConnectedAnchor:
                        _output.SetValue(hinge.connectedAnchor);
                        break;
                    // HingeJoint2D
                    case HingeJointProperty.JointAngle:
                        // jointAngle and jointSpeed are live measurements taken from the
                        // simulation, not configured values.
                        _output.SetValue(hinge.jointAngle);
                        break;
                    case HingeJointProperty.JointSpeed:
                        _output.SetValue(hinge.jointSpeed);
                        break;
                    case HingeJointProperty.Limits_Max:
                        // limits returns a struct copy, so reading max or min from it does not
                        // change the joint.
                        _output.SetValue(hinge.limits.max);
                        break;
                    case HingeJointProperty.Limits_Min:
                        _output.SetValue(hinge.limits.min);
                        break;
                    case HingeJointProperty.LimitState:
                        // limitState is a JointLimitState2D enum value passed straight to
                        // SetValue, not converted to a number or a toggle.
                        _output.SetValue(hinge.limitState);
                        break;
                    case HingeJointProperty.Motor_MaxTorque:
                        // The motor struct is copied on read, and only its torque limit or speed
                        // is written out.
                        _output.SetValue(hinge.motor.maxMotorTorque);
                        break;
                    case HingeJointProperty.Motor_Speed:
                        _output.SetValue(hinge.motor.motorSpeed);
                        break;
                    case HingeJointProperty.ReferenceAngle:
                        _output.SetValue(hinge.referenceAngle);
                        break;
                    case HingeJointProperty.UseLimits:
                        _output.SetToggleValue(hinge.useLimits);
                        break;
                    case HingeJointProperty.UseMotor:
                        _output.SetToggleValue(hinge.useMotor);
                        break;
                }

                return;
            }

            RelativeJoint2D relative = joint as RelativeJoint2D;
            if (relative != null)
            {
                // There are no anchor cases in this block, which matches the relative joint enum
                // jumping from ReactionTorque straight to AngularOffset.
                switch (_relativeProperty)
                {
                    // Joint2D
                    case RelativeJointProperty.BreakForce:
                        _output.SetValue(relative.breakForce);
                        break;
                    case RelativeJointProperty.BreakTorque:
                        _output.SetValue(relative.breakTorque);
                        break;
                    case RelativeJointProperty.ConnectedBody:
                        _output.SetValue(relative.connectedBody);
                        break;
                    case RelativeJointProperty.EnableCollision:
                        _output.SetToggleValue(relative.enableCollision);
                        break;
                    case RelativeJointProperty.ReactionForce:
                        _output.SetValue(relative.reactionForce);
                        break;
                    case RelativeJointProperty.ReactionTorque:
                        _output.SetValue(relative.reactionTorque);
                        break;
                    // RelativeJoint2D
                    case RelativeJointProperty.AngularOffset:
                        // angularOffset is a float in degrees, while linearOffset below is a
                        // Vector2.
                        _output.SetValue(relative.angularOffset);
                        break;
                    case RelativeJointProperty.AutoConfigureOffset:
                        _output.SetToggleValue(relative.autoConfigureOffset);
                        break;
                    case RelativeJointProperty.CorrectionScale:
                        // correctionScale is a float written with SetValue, like the other numeric
                        // settings.
                        _output.SetValue(relative.correctionScale);
                        break;
                    case RelativeJointProperty.LinearOffset:
                        _output.SetValue(relative.linearOffset);
                        break;
                    case RelativeJointProperty.MaxForce:
                        _output.SetValue(relative.maxForce);
                        break;
                    case RelativeJointProperty.MaxTorque:
                        _output.SetValue(relative.maxTorque);
                        break;
                    case RelativeJointProperty.Target:
                        // target is the world-space position that the relative joint is currently
                        // trying to maintain, read as a Vector2.
                        _output.SetValue(relative.target);
                        break;
                }

                return;
            }

            SliderJoint2D slider = joint as SliderJoint2D;
            if (slider != null)
            {
                // The slider block mirrors the hinge, adding the axis angle and the translation
                // along that axis.
                switch (_sliderProperty)
                {
                    // Joint2D
                    case SliderJointProperty.BreakForce:
                        _output.SetValue(slider.breakForce);
                        break;
                    case SliderJointProperty.BreakTorque:
                        _output.SetValue(slider.breakTorque);
                        break;
                    case SliderJointProperty.ConnectedBody:
                        _output.SetValue(slider.connectedBody);
                        break;
                    case SliderJointProperty.EnableCollision:
                        _output.SetToggleValue(slider.enableCollision);
                        break;
                    case SliderJointProperty.ReactionForce:
                        _output.SetValue(slider.reactionForce);
                        break;
                    case SliderJointProperty.ReactionTorque:
                        _output.SetValue(slider.reactionTorque);
                        break;
                    // AnchoredJoint2D
                    case SliderJointProperty.Anchor:
                        _output.SetValue(slider.anchor);
                        break;
                    case SliderJointProperty.AutoConfigureConnectedAnchor:
                        _output.SetToggleValue(slider.autoConfigureConnectedAnchor);
                        break;
                    case SliderJointProperty.ConnectedAnchor:
                        _output.SetValue(slider.connectedAnchor);
                        break;
                    // SliderJoint2D
                    case SliderJointProperty.Angle:
                        // angle gives the direction of the slider's movement axis in degrees.
                        _output.SetValue(slider.angle);
                        break;
                    case SliderJointProperty.AutoConfigureAngle:
                        _output.SetToggleValue(slider.autoConfigureAngle);
                        break;
                    case SliderJointProperty.JointSpeed:
                        _output.SetValue(slider.jointSpeed);
                        break;
                    case SliderJointProperty.JointTranslation:
                        // jointTranslation is the current linear offset along the axis, as
                        // measured by the simulation.
                        _output.SetValue(slider.jointTranslation);
                        break;
                    case SliderJointProperty.Limits_Max:
                        // limits here is a translation-limits struct, so max and min are distances
                        // along the axis, not angles.
                        _output.SetValue(slider.limits.max);
                        break;
                    case SliderJointProperty.Limits_Min:
                        _output.SetValue(slider.limits.min);
                        break;
                    case SliderJointProperty.LimitState:
                        _output.SetValue(slider.limitState);
                        break;
                    case SliderJointProperty.Motor_MaxTorque:
                        // The slider reuses the same motor struct type as the hinge, and the same
                        // two fields are read.
                        _output.SetValue(slider.motor.maxMotorTorque);
                        break;
                    case SliderJointProperty.Motor_Speed:
                        _output.SetValue(slider.motor.motorSpeed);
                        break;
                    case SliderJointProperty.ReferenceAngle:
                        _output.SetValue(slider.referenceAngle);
                        break;
                    case SliderJointProperty.UseLimits:
                        _output.SetToggleValue(slider.useLimits);
                        break;
                    case SliderJointProperty.UseMotor:
                        _output.SetToggleValue(slider.useMotor);
                        break;
                }

                return;
            }

            SpringJoint2D spring = joint as SpringJoint2D;
            if (spring != null)
            {
                // The spring block reads the same distance settings as the distance joint, plus
                // two spring settings.
                switch (_springProperty)
                {
                    // Joint2D
                    case SpringJointProperty.BreakForce:
                        _output.SetValue(spring.breakForce);
                        break;
                    case SpringJointProperty.BreakTorque:
                        _output.SetValue(spring.breakTorque);
                        break;
                    case SpringJointProperty.ConnectedBody:
                        _output.SetValue(spring.connectedBody);
                        break;
                    case SpringJointProperty.EnableCollision:
                        _output.SetToggleValue(spring.enableCollision);
                        break;
                    case SpringJointProperty.ReactionForce:
                        _output.SetValue(spring.reactionForce);
                        break;
                    case SpringJointProperty.ReactionTorque:
                        _output.SetValue(spring.reactionTorque);
                        break;
                    // AnchoredJoint2D
                    case SpringJointProperty.Anchor:
                        _output.SetValue(spring.anchor);
                        break;
                    case SpringJointProperty.AutoConfigureConnectedAnchor:
                        _output.SetToggleValue(spring.autoConfigureConnectedAnchor);
                        break;
                    case SpringJointProperty.ConnectedAnchor:
                        _output.SetValue(spring.connectedAnchor);
                        break;
                    // SpringJoint2D
                    case SpringJointProperty.AutoConfigureDistance:
                        // When this is true, the distance is computed automatically rather than
                        // set, and the value read below reflects that.
                        _output.SetToggleValue(spring.autoConfigureDistance);
                        break;
                    case SpringJointProperty.DampingRatio:
                        _output.SetValue(spring.dampingRatio);
                        break;
                    case SpringJointProperty.Distance:
                        // distance is a float written out as is.
                        _output.SetValue(spring.distance);
                        break;
                    case SpringJointProperty.Frequency:
                        _output.SetValue(spring.frequency);
                        break;
                }

                return;
            }

            TargetJoint2D target = joint as TargetJoint2D;
            if (target != null)
            {
                // Like the relative joint, the target joint has no connected anchor, so its anchor
                // falls under its own group below.
                switch (_targetProperty)
                {
                    // Joint2D
                    case TargetJointProperty.BreakForce:
                        _output.SetValue(target.breakForce);
                        break;
                    case TargetJointProperty.BreakTorque:
                        _output.SetValue(target.breakTorque);
                        break;
                    case TargetJointProperty.ConnectedBody:
                        _output.SetValue(target.connectedBody);
                        break;
                    case TargetJointProperty.EnableCollision:
                        _output.SetToggleValue(target.enableCollision);
                        break;
                    case TargetJointProperty.ReactionForce:
                        _output.SetValue(target.reactionForce);
                        break;
                    case TargetJointProperty.ReactionTorque:
                        _output.SetValue(target.reactionTorque);
                        break;
                    // TargetJoint2D
                    case TargetJointProperty.Anchor:
                        // anchor is a point on the body in local space, while target below is a
                        // world-space point.
                        _output.SetValue(target.anchor);
                        break;
                    case TargetJointProperty.AutoConfigureTarget:
                        // autoConfigureTarget is read as a toggle, like the other auto-configure
                        // flags.
                        _output.SetToggleValue(target.autoConfigureTarget);
                        break;
                    case TargetJointProperty.DampingRatio:
                        _output.SetValue(target.dampingRatio);
                        break;
                    case TargetJointProperty.Frequency:
                        _output.SetValue(target.frequency);
                        break;
                    case TargetJointProperty.MaxForce:
                        _output.SetValue(target.maxForce);
                        break;
                    case TargetJointProperty.Target:
                        // target is the world-space position the joint pulls its anchor toward,
                        // written as a Vector2.
                        _output.SetValue(target.target);
                        break;
                }

                return;
            }

            // This is the last type tried. Any other Joint2D subclass passes every check and the
            // method ends without writing anything.
            WheelJoint2D wheel = joint as WheelJoint2D;
            if (wheel != null)
            {
                // The wheel block reads motor and suspension fields by copying their structs, in
                // the same way as the hinge and slider blocks.
                switch (_wheelProperty)
                {
                    // Joint2D
                    case WheelJointProperty.BreakForce:
                        _output.SetValue(wheel.breakForce);
                        break;
                    case WheelJointProperty.BreakTorque:
                        _output.SetValue(wheel.breakTorque);
                        break;
                    case WheelJointProperty.ConnectedBody:
                        _output.SetValue(wheel.connectedBody);
                        break;
                    case WheelJointProperty.EnableCollision:
                        _output.SetToggleValue(wheel.enableCollision);
                        break;
                    case WheelJointProperty.ReactionForce:
                        _output.SetValue(wheel.reactionForce);
                        break;
                    case WheelJointProperty.ReactionTorque:
                        _output.SetValue(wheel.reactionTorque);
                        break;
                    // AnchoredJoint2D
                    case WheelJointProperty.Anchor:
                        _output.SetValue(wheel.anchor);
                        break;
                    case WheelJointProperty.AutoConfigureConnectedAnchor:
                        _output.SetToggleValue(wheel.autoConfigureConnectedAnchor);
                        break;
                    case WheelJointProperty.ConnectedAnchor:
                        _output.SetValue(wheel.connectedAnchor);
                        break;
                    // WheelJoint2D
                    case WheelJointProperty.JointSpeed:
                        _output.SetValue(wheel.jointSpeed);
                        break;
                    case WheelJointProperty.JointTranslation:
                        _output.SetValue(wheel.jointTranslation);
                        break;
                    case WheelJointProperty.Motor_MaxTorque:
                        _output.SetValue(wheel.motor.maxMotorTorque);
                        break;
                    case WheelJointProperty.Motor_Speed:
                        _output.SetValue(wheel.motor.motorSpeed);
                        break;
                    case WheelJointProperty.Suspension_Angle:
                        // The suspension struct is copied, and only the selected field (angle,
                        // damping ratio or frequency) is written.
                        _output.SetValue(wheel.suspension.angle);
                        break;
                    case WheelJointProperty.Suspension_DampingRatio:
                        _output.SetValue(wheel.suspension.dampingRatio);
                        break;
                    case WheelJointProperty.Suspension_Frequency:
                        _output.SetValue(wheel.suspension.frequency);
                        break;
                    case WheelJointProperty.UseMotor:
                        _output.SetToggleValue(wheel.useMotor);
                        break;
                    case WheelJointProperty.JointAngle:
                        // These two live measurements correspond to the members appended at the
                        // end of the wheel enum.
                        _output.SetValue(wheel.jointAngle);
                        break;
                    case WheelJointProperty.JointLinearSpeed:
                        _output.SetValue(wheel.jointLinearSpeed);
                        break;
                }

                // Returning here mirrors the other blocks, even though nothing follows it in the
                // method.
                return;
            }
        }
    }
}

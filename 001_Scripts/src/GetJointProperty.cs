/*
 * Reads one property of a physics Joint and writes it to the output variable through SetValue or
 * SetToggleValue. OnExecute takes the joint from the serialized _source field, or from _sourceVar
 * when that field is empty, and returns without writing anything if neither gives a joint. It then
 * tests the joint against CharacterJoint, HingeJoint, SpringJoint, FixedJoint and
 * ConfigurableJoint, in that order. The first type that matches decides which serialized selector
 * field names the property to read. Each selector uses one of the nested enums, and every enum
 * starts with the same nine base Joint members in the same order. OnReset fills _source from the
 * component's own GameObject.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Gets a joint property and assigns it to the output variable.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Joint component.")]
    [Help("es", "Lee una propiedad del componente Joint especificado.")]
    public sealed class GetJointProperty : Function
    {
        /// <summary>
        /// Joint that is read directly when set. OnExecute uses _sourceVar only while this field is
        /// null. Joint is a UnityEngine.Object, so the null test also treats a destroyed joint as
        /// missing, and OnExecute then falls back to _sourceVar.
        /// </summary>
        [SerializeField]
        private Joint _source;
        /// <summary>
        /// Fallback source, consulted only when _source is null. OnExecute asks it for a Joint
        /// through its GetComponent&lt;Joint&gt; call. If that also gives null, the execution ends
        /// with no output.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private JointProperty _jointProperty;
        /// <summary>
        /// Chooses the value to read when the joint is a CharacterJoint. Unity stores an enum field
        /// by its integer value, and a new field defaults to 0, so a fresh component selects Anchor
        /// until another member is picked.
        /// </summary>
        [SerializeField]
        private CharacterJointProperty _characterProperty;
        /// <summary>
        /// Selector consulted only in the HingeJoint branch. For any other joint type its stored
        /// value is kept but ignored, so switching the joint type on the source does not reset it.
        /// </summary>
        [SerializeField]
        private HingeJointProperty _hingeProperty;
        /// <summary>
        /// Selector consulted only in the SpringJoint branch. It holds a SpringJointProperty value,
        /// and its value 9 means Damper, while the same 9 in _hingeProperty means Angle.
        /// </summary>
        [SerializeField]
        private SpringJointProperty _springProperty;
        /// <summary>
        /// Selector consulted only in the FixedJoint branch. Its enum has only the nine shared
        /// members, because the FixedJoint branch reads nothing beyond the base Joint properties.
        /// </summary>
        [SerializeField]
        private FixedJointProperty _fixedProperty;
        /// <summary>
        /// Selector consulted only in the ConfigurableJoint branch. It has the widest range of the
        /// selectors, 0 to 64.
        /// </summary>
        [SerializeField]
        private ConfigJointProperty _configProperty;

        #region Nested type: CharacterJointProperty

        /// <summary>
        /// Property choices for a CharacterJoint, 29 members valued 0 to 28. Members 0 to 8 repeat
        /// the shared Joint members. From EnableProjection = 9 onward they name CharacterJoint
        /// members. An underscore splits a limit or spring struct from the field read inside it, so
        /// HighTwistLimit_Limit reads highTwistLimit.limit.
        /// </summary>
        public enum CharacterJointProperty
        {
            /// <summary>
            /// The order of these members fixes their integer values, and a saved selection keeps
            /// its number. Inserting a member above another therefore changes what already-saved
            /// components read. For example, adding one just before ProjectionAngle (currently 16)
            /// makes a stored 16 select the new member, and ProjectionAngle moves to 17.
            /// </summary>
            Anchor,
            AutoConfigureConnectedAnchor,
            Axis,
            BreakForce,
            BreakTorque,
            ConnectedAnchor,
            ConnectedBody,
            EnableCollision,
            EnablePreprocessing,
            EnableProjection,
            /// <summary>
            /// Each twist or swing limit struct contributes three members, for its bounciness,
            /// contactDistance and limit fields. The high and low twist limits are listed as
            /// separate structs.
            /// </summary>
            HighTwistLimit_Bounciness,
            HighTwistLimit_ContactDistance,
            HighTwistLimit_Limit,
            LowTwistLimit_Bounciness,
            LowTwistLimit_ContactDistance,
            LowTwistLimit_Limit,
            ProjectionAngle,
            ProjectionDistance,
            Swing1Limit_Bounciness,
            Swing1Limit_ContactDistance,
            Swing1Limit_Limit,
            Swing2Limit_Bounciness,
            Swing2Limit_ContactDistance,
            Swing2Limit_Limit,
            SwingAxis,
            /// <summary>
            /// Each limit-spring struct contributes two members, for its damper and spring fields.
            /// These are the last members, so TwistLimitSpring_Spring has the highest value, 28.
            /// </summary>
            SwingLimitSpring_Damper,
            SwingLimitSpring_Spring,
            TwistLimitSpring_Damper,
            TwistLimitSpring_Spring
        }

        #endregion
        #region Nested type: ConfigJointProperty

        /// <summary>
        /// Property choices for a ConfigurableJoint, 65 members in all. Values 0 to 8 are the
        /// shared Joint members and 9 to 64 the ConfigurableJoint ones. After the shared block the
        /// members run alphabetically, not grouped by axis, so the X, Y and Z entries for one
        /// feature sit far apart.
        /// </summary>
        public enum ConfigJointProperty
        {
            Anchor,
            AutoConfigureConnectedAnchor,
            Axis,
            BreakForce,
            BreakTorque,
            ConnectedAnchor,
            ConnectedBody,
            EnableCollision,
            EnablePreprocessing,
            /// <summary>
            /// Drive members come in threes, MaximumForce, PositionDamper and PositionSpring, one
            /// for each field of a JointDrive struct. XDrive_PositionSpring, for example, reads
            /// xDrive.positionSpring.
            /// </summary>
            AngularXDrive_MaximumForce,
            AngularXDrive_PositionDamper,
            AngularXDrive_PositionSpring,
            AngularXLimitSpring_Damper,
            AngularXLimitSpring_Spring,
            /// <summary>
            /// Motion members read the axis lock setting. That setting is a ConfigurableJointMotion
            /// enum value, not a number.
            /// </summary>
            AngularXMotion,
            AngularYLimit_Bounciness,
            AngularYLimit_ContactDistance,
            AngularYLimit_Limit,
            AngularYMotion,
            AngularYZDrive_MaximumForce,
            AngularYZDrive_PositionDamper,
            AngularYZDrive_PositionSpring,
            AngularYZLimitSpring_Damper,
            AngularYZLimitSpring_Spring,
            AngularZLimit_Bounciness,
            AngularZLimit_ContactDistance,
            AngularZLimit_Limit,
            AngularZMotion,
            /// <summary>
            /// A flag, read through SetToggleValue in the same way as the shared enableCollision
            /// and enablePreprocessing.
            /// </summary>
            ConfiguredInWorldSpace,
            HighAngularXLimit_Bounciness,
            HighAngularXLimit_ContactDistance,
            HighAngularXLimit_Limit,
            LinearLimit_Bounciness,
            LinearLimit_ContactDistance,
            LinearLimit_Limit,
            LinearLimitSpring_Damper,
            LinearLimitSpring_Spring,
            LowAngularXLimit_Bounciness,
            LowAngularXLimit_ContactDistance,
            LowAngularXLimit_Limit,
            ProjectionAngle,
            ProjectionDistance,
            ProjectionMode,
            RotationDriveMode,
            SecondaryAxis,
            SlerpDrive_MaximumForce,
            SlerpDrive_PositionDamper,
            SlerpDrive_PositionSpring,
            SwapBodies,
            /// <summary>
            /// The four Target members read vectors or a rotation. targetAngularVelocity,
            /// targetPosition and targetVelocity are Vector3 values, and targetRotation is a
            /// Quaternion.
            /// </summary>
            TargetAngularVelocity,
            TargetPosition,
            TargetRotation,
            TargetVelocity,
            XDrive_MaximumForce,
            XDrive_PositionDamper,
            XDrive_PositionSpring,
            XMotion,
            YDrive_MaximumForce,
            YDrive_PositionDamper,
            YDrive_PositionSpring,
            YMotion,
            ZDrive_MaximumForce,
            ZDrive_PositionDamper,
            ZDrive_PositionSpring,
            /// <summary>
            /// Last member, value 64. A stored selector above this matches no case in OnExecute.
            /// </summary>
            ZMotion
        }

        #endregion
        #region Nested type: FixedJointProperty

        /// <summary>
        /// Property choices for a FixedJoint: only the nine shared Joint members. The names and
        /// values match JointProperty one for one.
        /// </summary>
        public enum FixedJointProperty
        {
            Anchor,
            AutoConfigureConnectedAnchor,
            Axis,
            BreakForce,
            BreakTorque,
            ConnectedAnchor,
            ConnectedBody,
            EnableCollision,
            EnablePreprocessing
        }

        #endregion
        #region Nested type: HingeJointProperty

        /// <summary>
        /// Property choices for a HingeJoint: 0 to 8 are shared and 9 to 24 are hinge members.
        /// Angle and Velocity describe the joint's current motion, not a setting, so executions in
        /// different frames can give different numbers for them.
        /// </summary>
        public enum HingeJointProperty
        {
            Anchor,
            AutoConfigureConnectedAnchor,
            Axis,
            BreakForce,
            BreakTorque,
            ConnectedAnchor,
            ConnectedBody,
            EnableCollision,
            EnablePreprocessing,
            Angle,
            /// <summary>
            /// Limits_ members read fields of hingeJoint.limits, Motor_ members fields of
            /// hingeJoint.motor, and Spring_ members fields of hingeJoint.spring.
            /// </summary>
            Limits_BounceMinVelocity,
            Limits_Bounciness,
            Limits_ContactDistance,
            Limits_Max,
            Limits_Min,
            Motor_Force,
            Motor_FreeSpin,
            Motor_TargetVelocity,
            Spring_Damper,
            Spring_Spring,
            Spring_TargetPosition,
            /// <summary>
            /// These flags turn the limits, motor and spring on or off. The struct fields above can
            /// be read whatever these flags hold.
            /// </summary>
            UseLimits,
            UseMotor,
            UseSpring,
            Velocity
        }

        #endregion
        #region Nested type: JointProperty

        /// <summary>
        /// The nine members shared by every joint type, in the order that each of the other enums
        /// repeats at values 0 to 8.
        /// </summary>
        public enum JointProperty
        {
            Anchor,
            AutoConfigureConnectedAnchor,
            Axis,
            BreakForce,
            BreakTorque,
            ConnectedAnchor,
            ConnectedBody,
            EnableCollision,
            EnablePreprocessing
        }

        #endregion
        #region Nested type: SpringJointProperty

        /// <summary>
        /// Property choices for a SpringJoint: 0 to 8 are shared and 9 to 13 are SpringJoint
        /// members. Each of those is a single float on the joint, not a struct field, so none of
        /// them contains an underscore.
        /// </summary>
        public enum SpringJointProperty
        {
            Anchor,
            AutoConfigureConnectedAnchor,
            Axis,
            BreakForce,
            BreakTorque,
            ConnectedAnchor,
            ConnectedBody,
            EnableCollision,
            EnablePreprocessing,
            Damper,
            MaxDistance,
            MinDistance,
            Spring,
            Tolerance
        }

        #endregion


        /// <summary>
        /// Reset to default values.
        /// </summary>
        protected override void OnReset()
        {
            // GetComponent returns the first Joint on this GameObject, or null if there is none.
            // With several joints, only that first one is picked. A null here leaves OnExecute to
            // fall back on _sourceVar.
            _source = gameObject.GetComponent<Joint>();
        }

        /// <summary>
        /// Finds the joint, then reads the single property chosen by the selector that matches the
        /// joint's concrete type, and writes it to _output. Each execution makes at most one
        /// SetValue or SetToggleValue call. It makes none when no joint is found, when the joint is
        /// none of the five handled types, or when the selector holds a value that no case matches.
        /// </summary>
        protected override void OnExecute()
        {
            // A local copy, so the fallback below swaps the joint for this execution only and
            // never overwrites the serialized _source.
            var jointSource = _source;

            if (jointSource == null)
            {
                // Runs only when _source is null. Whatever _sourceVar returns, including null,
                // becomes the joint for the rest of this run.
                jointSource = _sourceVar.GetComponent<Joint>(_source);
            }

            // Covers both an empty _source and a fallback that found nothing. Returning here
            // leaves _output holding whatever it held before.
            if (jointSource == null)
            {
                return;
            }

            // Each `as` gives null on a type mismatch, and the next type is tried only in the else
            // branch, so a joint enters at most one switch. A joint of any other type fails all
            // five tests and nothing is written.
            var characterJoint = jointSource as CharacterJoint;
            if (characterJoint != null)
            {
                // Cases 0 to 8 read through jointSource and the rest through characterJoint. Both
                // variables refer to the same object, so either would return the same base values.
                switch (_characterProperty)
                {
                    case CharacterJointProperty.Anchor:
                        _output.SetValue(jointSource.anchor);
                        break;
                    case CharacterJointProperty.AutoConfigureConnectedAnchor:
                        _output.SetValue(jointSource.autoConfigureConnectedAnchor);
                        break;
                    case CharacterJointProperty.Axis:
                        _output.SetValue(jointSource.axis);
                        break;
                    // A joint that cannot break reports float.PositiveInfinity for breakForce and
                    // breakTorque, so the output can receive an infinite value.
                    case CharacterJointProperty.BreakForce:
                        _output.SetValue(jointSource.breakForce);
                        break;
                    case CharacterJointProperty.BreakTorque:
                        _output.SetValue(jointSource.breakTorque);
                        break;
                    case CharacterJointProperty.ConnectedAnchor:
                        _output.SetValue(jointSource.connectedAnchor);
                        break;
                    // connectedBody is null when the joint is attached to the world instead of a
                    // Rigidbody, and SetValue then receives that null.
                    case CharacterJointProperty.ConnectedBody:
                        _output.SetValue(jointSource.connectedBody);
                        break;
                    case CharacterJointProperty.EnableCollision:
                        // The two enable flags go through SetToggleValue, while the other shared
                        // members here use SetValue.
                        _output.SetToggleValue(jointSource.enableCollision);
                        break;
                    case CharacterJointProperty.EnablePreprocessing:
                        _output.SetToggleValue(jointSource.enablePreprocessing);
                        break;
                    case CharacterJointProperty.EnableProjection:
                        _output.SetToggleValue(characterJoint.enableProjection);
                        break;
                    // Each struct case reads one field. The three HighTwistLimit cases all fetch
                    // highTwistLimit and differ only in the field taken from it.
                    case CharacterJointProperty.HighTwistLimit_Bounciness:
                        _output.SetValue(characterJoint.highTwistLimit.bounciness);
                        break;
                    case CharacterJointProperty.HighTwistLimit_ContactDistance:
                        _output.SetValue(characterJoint.highTwistLimit.contactDistance);
                        break;
                    case CharacterJointProperty.HighTwistLimit_Limit:
                        _output.SetValue(characterJoint.highTwistLimit.limit);
                        break;
                    case CharacterJointProperty.LowTwistLimit_Bounciness:
                        _output.SetValue(characterJoint.lowTwistLimit.bounciness);
                        break;
                    case CharacterJointProperty.LowTwistLimit_ContactDistance:
                        _output.SetValue(characterJoint.lowTwistLimit.contactDistance);
                        break;
                    case CharacterJointProperty.LowTwistLimit_Limit:
                        _output.SetValue(characterJoint.lowTwistLimit.limit);
                        break;
                    case CharacterJointProperty.ProjectionAngle:
                        _output.SetValue(characterJoint.projectionAngle);
                        break;
                    // projectionDistance and projectionAngle are read as they are stored. Nothing
                    // here checks whether projection is enabled, and that flag has its own case
                    // above.
                    case CharacterJointProperty.ProjectionDistance:
                        _output.SetValue(characterJoint.projectionDistance);
                        break;
                    case CharacterJointProperty.Swing1Limit_Bounciness:
                        _output.SetValue(characterJoint.swing1Limit.bounciness);
                        break;
                    case CharacterJointProperty.Swing1Limit_ContactDistance:
                        _output.SetValue(characterJoint.swing1Limit.contactDistance);
                        break;
                    case CharacterJointProperty.Swing1Limit_Limit:
                        _output.SetValue(characterJoint.swing1Limit.limit);
                        break;
                    case CharacterJointProperty.Swing2Limit_Bounciness:
                        _output.SetValue(characterJoint.swing2Limit.bounciness);
                        break;
                    case CharacterJointProperty.Swing2Limit_ContactDistance:
                        _output.SetValue(characterJoint.swing2Limit.contactDistance);
                        break;
                    case CharacterJointProperty.Swing2Limit_Limit:
                        _output.SetValue(characterJoint.swing2Limit.limit);
                        break;
                    case CharacterJointProperty.SwingAxis:
                        // swingAxis is a Vector3 direction, unlike the float values in the cases
                        // around it.
                        _output.SetValue(characterJoint.swingAxis);
                        break;
                    case CharacterJointProperty.SwingLimitSpring_Damper:
                        _output.SetValue(characterJoint.swingLimitSpring.damper);
                        break;
                    case CharacterJointProperty.SwingLimitSpring_Spring:
                        _output.SetValue(characterJoint.swingLimitSpring.spring);
                        break;
                    case CharacterJointProperty.TwistLimitSpring_Damper:
                        _output.SetValue(characterJoint.twistLimitSpring.damper);
                        break;
                    // Last CharacterJoint case, value 28. A stored value above it matches nothing,
                    // and the switch ends with no output.
                    case CharacterJointProperty.TwistLimitSpring_Spring:
                        _output.SetValue(characterJoint.twistLimitSpring.spring);
                        break;
                }
            }
            else
            {
                // Reached only when the joint is not a CharacterJoint. The same cast-then-switch
                // pattern repeats for each remaining type.
                var hingeJoint = jointSource as HingeJoint;
                if (hingeJoint != null)
                {
                    // Cases 0 to 8 repeat those of the CharacterJoint switch and read through
                    // jointSource. Only cases 9 to 24 need hingeJoint.
                    switch (_hingeProperty)
                    {
                        case HingeJointProperty.Anchor:
                            _output.SetValue(jointSource.anchor);
                            break;
                        case HingeJointProperty.AutoConfigureConnectedAnchor:
                            _output.SetValue(jointSource.autoConfigureConnectedAnchor);
                            break;
                        case HingeJointProperty.Axis:
                            _output.SetValue(jointSource.axis);
                            break;
                        case HingeJointProperty.BreakForce:
                            _output.SetValue(jointSource.breakForce);
                            break;
                        case HingeJointProperty.BreakTorque:
                            _output.SetValue(jointSource.breakTorque);
                            break;
                        case HingeJointProperty.ConnectedAnchor:
                            _output.SetValue(jointSource.connectedAnchor);
                            break;
                        case HingeJointProperty.ConnectedBody:
                            _output.SetValue(jointSource.connectedBody);
                            break;
                        case HingeJointProperty.EnableCollision:
                            _output.SetToggleValue(jointSource.enableCollision);
                            break;
                        case HingeJointProperty.EnablePreprocessing:
                            _output.SetToggleValue(jointSource.enablePreprocessing);
                            break;
                        case HingeJointProperty.Angle:
                            // angle is sampled when OnExecute runs, so it follows the hinge's
                            // current rotation rather than a stored setting.
                            _output.SetValue(hingeJoint.angle);
                            break;
                        case HingeJointProperty.Limits_BounceMinVelocity:
                            _output.SetValue(hingeJoint.limits.bounceMinVelocity);
                            break;
                        case HingeJointProperty.Limits_Bounciness:
                            _output.SetValue(hingeJoint.limits.bounciness);
                            break;
                        case HingeJointProperty.Limits_ContactDistance:
                            _output.SetValue(hingeJoint.limits.contactDistance);
                            break;
                        // Limits_Max and Limits_Min are read separately from the same limits
                        // struct. Nothing here compares them.
                        case HingeJointProperty.Limits_Max:
                            _output.SetValue(hingeJoint.limits.max);
                            break;
                        case HingeJointProperty.Limits_Min:
                            _output.SetValue(hingeJoint.limits.min);
                            break;
                        // The three Motor cases each read one field of hingeJoint.motor. For
                        // Motor_TargetVelocity that is motor.targetVelocity, a float.
                        case HingeJointProperty.Motor_Force:
                            _output.SetValue(hingeJoint.motor.force);
                            break;
                        case HingeJointProperty.Motor_FreeSpin:
                            _output.SetValue(hingeJoint.motor.freeSpin);
                            break;
                        case HingeJointProperty.Motor_TargetVelocity:
                            _output.SetValue(hingeJoint.motor.targetVelocity);
                            break;
                        case HingeJointProperty.Spring_Damper:
                            _output.SetValue(hingeJoint.spring.damper);
                            break;
                        case HingeJointProperty.Spring_Spring:
                            _output.SetValue(hingeJoint.spring.spring);
                            break;
                        case HingeJointProperty.Spring_TargetPosition:
                            _output.SetValue(hingeJoint.spring.targetPosition);
                            break;
                        // These flags go through SetToggleValue, like the shared enable flags.
                        // What they report does not depend on the struct values read in the cases
                        // above.
                        case HingeJointProperty.UseLimits:
                            _output.SetToggleValue(hingeJoint.useLimits);
                            break;
                        case HingeJointProperty.UseMotor:
                            _output.SetToggleValue(hingeJoint.useMotor);
                            break;
                        case HingeJointProperty.UseSpring:
                            _output.SetToggleValue(hingeJoint.useSpring);
                            break;
                        case HingeJointProperty.Velocity:
                            // velocity is also live hinge state, read at execution time, so it is
                            // only meaningful while physics is running.
                            _output.SetValue(hingeJoint.velocity);
                            break;
                    }
                }
                else
                {
                    // Reached only after the CharacterJoint and HingeJoint tests fail.
                    var springJoint = jointSource as SpringJoint;
                    if (springJoint != null)
                    {
                        // The five SpringJoint cases, 9 to 13, read plain float properties
                        // straight from springJoint. Unlike the other branches, they have no
                        // nested struct.
                        switch (_springProperty)
                        {
                            case SpringJointProperty.Anchor:
                                _output.SetValue(jointSource.anchor);
                                break;
                            case SpringJointProperty.AutoConfigureConnectedAnchor:
                                _output.SetValue(jointSource.autoConfigureConnectedAnchor);
                                break;
                            case SpringJointProperty.Axis:
                                _output.SetValue(jointSource.axis);
                                break;
                            case SpringJointProperty.BreakForce:
                                _output.SetValue(jointSource.breakForce);
                                break;
                            case SpringJointProperty.BreakTorque:
                                _output.SetValue(jointSource.breakTorque);
                                break;
                            case SpringJointProperty.ConnectedAnchor:
                                _output.SetValue(jointSource.connectedAnchor);
                                break;
                            case SpringJointProperty.ConnectedBody:
                                _output.SetValue(jointSource.connectedBody);
                                break;
                            case SpringJointProperty.EnableCollision:
                                _output.SetToggleValue(jointSource.enableCollision);
                                break;
                            case SpringJointProperty.EnablePreprocessing:
                                _output.SetToggleValue(jointSource.enablePreprocessing);
                                break;
                            case SpringJointProperty.Damper:
                                _output.SetValue(springJoint.damper);
                                break;
                            case SpringJointProperty.MaxDistance:
                                // maxDistance and minDistance are read independently, and nothing
                                // here orders them against each other.
                                _output.SetValue(springJoint.maxDistance);
                                break;
                            case SpringJointProperty.MinDistance:
                                _output.SetValue(springJoint.minDistance);
                                break;
                            case SpringJointProperty.Spring:
                                _output.SetValue(springJoint.spring);
                                break;
                            case SpringJointProperty.Tolerance:
                                _output.SetValue(springJoint.tolerance);
                                break;
                        }
                    }
                    else
                    {
                        // Reached only after the CharacterJoint, HingeJoint and SpringJoint tests
                        // fail. All cases in this branch read base Joint members through
                        // jointSource.
                        var fixedJoint = jointSource as FixedJoint;
                        if (fixedJoint != null)
                        {
                            // The nine cases here match the first nine of every other switch,
                            // value for value.
                            switch (_fixedProperty)
                            {
                                case FixedJointProperty.Anchor:
                                    _output.SetValue(jointSource.anchor);
                                    break;
                                case FixedJointProperty.AutoConfigureConnectedAnchor:
                                    _output.SetValue(jointSource.autoConfigureConnectedAnchor);
                                    break;
                                case FixedJointProperty.Axis:
                                    _output.SetValue(jointSource.axis);
                                    break;
                                case FixedJointProperty.BreakForce:
                                    _output.SetValue(jointSource.breakForce);
                                    break;
                                case FixedJointProperty.BreakTorque:
                                    _output.SetValue(jointSource.breakTorque);
                                    break;
                                case FixedJointProperty.ConnectedAnchor:
                                    _output.SetValue(jointSource.connectedAnchor);
                                    break;
                                case FixedJointProperty.ConnectedBody:
                                    _output.SetValue(jointSource.connectedBody);
                                    break;
                                case FixedJointProperty.EnableCollision:
                                    _output.SetToggleValue(jointSource.enableCollision);
                                    break;
                                case FixedJointProperty.EnablePreprocessing:
                                    _output.SetToggleValue(jointSource.enablePreprocessing);
                                    break;
                            }
                        }
                        else
                        {
                            // Last type tested. If this cast also fails, the method ends with no
                            // output.
                            var configJoint = jointSource as ConfigurableJoint;
                            if (configJoint != null)
                            {
                                // The largest switch, with 65 cases. Cases 9 to 64 read
                                // ConfigurableJoint members through configJoint.
                                switch (_configProperty)
                                {
                                    case ConfigJointProperty.Anchor:
                                        _output.SetValue(jointSource.anchor);
                                        break;
                                    case ConfigJointProperty.AutoConfigureConnectedAnchor:
                                        _output.SetValue(jointSource.autoConfigureConnectedAnchor);
                                        break;
                                    case ConfigJointProperty.Axis:
                                        _output.SetValue(jointSource.axis);
                                        break;
                                    case ConfigJointProperty.BreakForce:
                                        _output.SetValue(jointSource.breakForce);
                                        break;
                                    case ConfigJointProperty.BreakTorque:
                                        _output.SetValue(jointSource.breakTorque);
                                        break;
                                    case ConfigJointProperty.ConnectedAnchor:
                                        _output.SetValue(jointSource.connectedAnchor);
                                        break;
                                    case ConfigJointProperty.ConnectedBody:
                                        _output.SetValue(jointSource.connectedBody);
                                        break;
                                    case ConfigJointProperty.EnableCollision:
                                        _output.SetToggleValue(jointSource.enableCollision);
                                        break;
                                    case ConfigJointProperty.EnablePreprocessing:
                                        _output.SetToggleValue(jointSource.enablePreprocessing);
                                        break;
                                    case ConfigJointProperty.AngularXDrive_MaximumForce:
                                        // Each drive case reads one field of a JointDrive struct.
                                        // AngularXDrive_PositionSpring, for instance, gives
                                        // angularXDrive.positionSpring.
                                        _output.SetValue(configJoint.angularXDrive.maximumForce);
                                        break;
                                    case ConfigJointProperty.AngularXDrive_PositionDamper:
                                        _output.SetValue(configJoint.angularXDrive.positionDamper);
                                        break;
                                    case ConfigJointProperty.AngularXDrive_PositionSpring:
                                        _output.SetValue(configJoint.angularXDrive.positionSpring);
                                        break;
                                    case ConfigJointProperty.AngularXLimitSpring_Damper:
                                        _output.SetValue(configJoint.angularXLimitSpring.damper);
                                        break;
                                    case ConfigJointProperty.AngularXLimitSpring_Spring:
                                        _output.SetValue(configJoint.angularXLimitSpring.spring);
                                        break;
                                    case ConfigJointProperty.AngularXMotion:
                                        // Motion cases pass a ConfigurableJointMotion enum value
                                        // to SetValue, not a number.
                                        _output.SetValue(configJoint.angularXMotion);
                                        break;
                                    case ConfigJointProperty.AngularYLimit_Bounciness:
                                        _output.SetValue(configJoint.angularYLimit.bounciness);
                                        break;
                                    case ConfigJointProperty.AngularYLimit_ContactDistance:
                                        _output.SetValue(configJoint.angularYLimit.contactDistance);
                                        break;
                                    case ConfigJointProperty.AngularYLimit_Limit:
                                        _output.SetValue(configJoint.angularYLimit.limit);
                                        break;
                                    case ConfigJointProperty.AngularYMotion:
                                        _output.SetValue(configJoint.angularYMotion);
                                        break;
                                    case ConfigJointProperty.AngularYZDrive_MaximumForce:
                                        _output.SetValue(configJoint.angularYZDrive.maximumForce);
                                        break;
                                    case ConfigJointProperty.AngularYZDrive_PositionDamper:
                                        _output.SetValue(configJoint.angularYZDrive.positionDamper);
                                        break;
                                    case ConfigJointProperty.AngularYZDrive_PositionSpring:
                                        _output.SetValue(configJoint.angularYZDrive.positionSpring);
                                        break;
                                    case ConfigJointProperty.AngularYZLimitSpring_Damper:
                                        _output.SetValue(configJoint.angularYZLimitSpring.damper);
                                        break;
                                    case ConfigJointProperty.AngularYZLimitSpring_Spring:
                                        _output.SetValue(configJoint.angularYZLimitSpring.spring);
                                        break;
                                    case ConfigJointProperty.AngularZLimit_Bounciness:
                                        _output.SetValue(configJoint.angularZLimit.bounciness);
                                        break;
                                    case ConfigJointProperty.AngularZLimit_ContactDistance:
                                        _output.SetValue(configJoint.angularZLimit.contactDistance);
                                        break;
                                    case ConfigJointProperty.AngularZLimit_Limit:
                                        _output.SetValue(configJoint.angularZLimit.limit);
                                        break;
                                    case ConfigJointProperty.AngularZMotion:
                                        _output.SetValue(configJoint.angularZMotion);
                                        break;
                                    case ConfigJointProperty.ConfiguredInWorldSpace:
                                        // configuredInWorldSpace is a bool and goes through
                                        // SetToggleValue.
                                        _output.SetToggleValue(configJoint.configuredInWorldSpace);
                                        break;
                                    case ConfigJointProperty.HighAngularXLimit_Bounciness:
                                        _output.SetValue(configJoint.highAngularXLimit.bounciness);
                                        break;
                                    case ConfigJointProperty.HighAngularXLimit_ContactDistance:
                                        _output.SetValue(configJoint.highAngularXLimit.contactDistance);
                                        break;
                                    case ConfigJointProperty.HighAngularXLimit_Limit:
                                        _output.SetValue(configJoint.highAngularXLimit.limit);
                                        break;
                                    // The linear limit cases read linearLimit, one struct shared
                                    // by all three linear axes, not one struct per axis.
                                    case ConfigJointProperty.LinearLimit_Bounciness:
                                        _output.SetValue(configJoint.linearLimit.bounciness);
                                        break;
                                    case ConfigJointProperty.LinearLimit_ContactDistance:
                                        _output.SetValue(configJoint.linearLimit.contactDistance);
                                        break;
                                    case ConfigJointProperty.LinearLimit_Limit:
                                        _output.SetValue(configJoint.linearLimit.limit);
                                        break;
                                    case ConfigJointProperty.LinearLimitSpring_Damper:
                                        _output.SetValue(configJoint.linearLimitSpring.damper);
                                        break;
                                    case ConfigJointProperty.LinearLimitSpring_Spring:
                                        _output.SetValue(configJoint.linearLimitSpring.spring);
                                        break;
                                    case ConfigJointProperty.LowAngularXLimit_Bounciness:
                                        _output.SetValue(configJoint.lowAngularXLimit.bounciness);
                                        break;
                                    case ConfigJointProperty.LowAngularXLimit_ContactDistance:
                                        _output.SetValue(configJoint.lowAngularXLimit.contactDistance);
                                        break;
                                    case ConfigJointProperty.LowAngularXLimit_Limit:
                                        _output.SetValue(configJoint.lowAngularXLimit.limit);
                                        break;
                                    case ConfigJointProperty.ProjectionAngle:
                                        _output.SetValue(configJoint.projectionAngle);
                                        break;
                                    case ConfigJointProperty.ProjectionDistance:
                                        _output.SetValue(configJoint.projectionDistance);
                                        break;
                                    case ConfigJointProperty.ProjectionMode:
                                        // projectionMode and rotationDriveMode are enum values,
                                        // JointProjectionMode and RotationDriveMode, and are
                                        // passed as they are.
                                        _output.SetValue(configJoint.projectionMode);
                                        break;
                                    case ConfigJointProperty.RotationDriveMode:
                                        _output.SetValue(configJoint.rotationDriveMode);
                                        break;
                                    case ConfigJointProperty.SecondaryAxis:
                                        // secondaryAxis is a Vector3. The primary axis comes from
                                        // jointSource in the Axis case near the top of this
                                        // switch.
                                        _output.SetValue(configJoint.secondaryAxis);
                                        break;
                                    case ConfigJointProperty.SlerpDrive_MaximumForce:
                                        _output.SetValue(configJoint.slerpDrive.maximumForce);
                                        break;
                                    case ConfigJointProperty.SlerpDrive_PositionDamper:
                                        _output.SetValue(configJoint.slerpDrive.positionDamper);
                                        break;
                                    case ConfigJointProperty.SlerpDrive_PositionSpring:
                                        _output.SetValue(configJoint.slerpDrive.positionSpring);
                                        break;
                                    case ConfigJointProperty.SwapBodies:
                                        _output.SetValue(configJoint.swapBodies);
                                        break;
                                    case ConfigJointProperty.TargetAngularVelocity:
                                        // The Target cases pass Vector3 values, except
                                        // TargetRotation, which passes a Quaternion.
                                        _output.SetValue(configJoint.targetAngularVelocity);
                                        break;
                                    case ConfigJointProperty.TargetPosition:
                                        _output.SetValue(configJoint.targetPosition);
                                        break;
                                    case ConfigJointProperty.TargetRotation:
                                        _output.SetValue(configJoint.targetRotation);
                                        break;
                                    case ConfigJointProperty.TargetVelocity:
                                        _output.SetValue(configJoint.targetVelocity);
                                        break;
                                    case ConfigJointProperty.XDrive_MaximumForce:
                                        // The X, Y and Z drive and motion cases follow the pattern
                                        // of the angular ones, with one JointDrive and one motion
                                        // value per linear axis.
                                        _output.SetValue(configJoint.xDrive.maximumForce);
                                        break;
                                    case ConfigJointProperty.XDrive_PositionDamper:
                                        _output.SetValue(configJoint.xDrive.positionDamper);
                                        break;
                                    case ConfigJointProperty.XDrive_PositionSpring:
                                        _output.SetValue(configJoint.xDrive.positionSpring);
                                        break;
                                    case ConfigJointProperty.XMotion:
                                        _output.SetValue(configJoint.xMotion);
                                        break;
                                    case ConfigJointProperty.YDrive_MaximumForce:
                                        _output.SetValue(configJoint.yDrive.maximumForce);
                                        break;
                                    case ConfigJointProperty.YDrive_PositionDamper:
                                        _output.SetValue(configJoint.yDrive.positionDamper);
                                        break;
                                    case ConfigJointProperty.YDrive_PositionSpring:
                                        _output.SetValue(configJoint.yDrive.positionSpring);
                                        break;
                                    case ConfigJointProperty.YMotion:
                                        _output.SetValue(configJoint.yMotion);
                                        break;
                                    case ConfigJointProperty.ZDrive_MaximumForce:
                                        _output.SetValue(configJoint.zDrive.maximumForce);
                                        break;
                                    case ConfigJointProperty.ZDrive_PositionDamper:
                                        _output.SetValue(configJoint.zDrive.positionDamper);
                                        break;
                                    case ConfigJointProperty.ZDrive_PositionSpring:
                                        _output.SetValue(configJoint.zDrive.positionSpring);
                                        break;
                                    case ConfigJointProperty.ZMotion:
                                        // Last case, value 64. A selector above 64, which no
                                        // member names, matches nothing, and the switch ends with
                                        // no output.
                                        _output.SetValue(configJoint.zMotion);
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

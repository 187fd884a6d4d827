/*
 * Function actions that each read one value and store it in the _output Variable the classes use
 * but do not declare. Values come from a transform pair, an Animation or Animator, the static
 * Application class, an AreaEffector2D or an AudioChorusFilter. Most resolve their source
 * component through a Variable, given a serialized field that OnReset points at the component on
 * the same GameObject. When no component resolves, they return without writing, so _output keeps
 * its previous value. A serialized Property enum selects which member a switch copies, and the
 * value goes to SetValue unchanged.
 */
using UnityEngine;
using System;

namespace PelreLia
{
    #region Scene

    /// <summary>
    /// Measures, in degrees from 0 to 180, the angle between one axis of the second transform,
    /// picked by the direction setting, and the vector from the second transform to the first.
    /// </summary>
    [Help("en", "Gets the angle between two objects.")]
    [Help("es", "Obtiene el ángulo entre dos objetos.")]
    [AddComponentMenu("")]
    public sealed class GetAngle : Function
    {
        [SerializeField] private Transform _t1;
        [SerializeField] private Variable _t1Var;

        [SerializeField] private Direction _direction = Direction.Forward;
        [SerializeField] private Variable _directionVar;

        [SerializeField] private Transform _t2;
        [SerializeField] private Variable _t2Var;

        protected override void OnReset()
        {
            _t1 = gameObject.GetComponent<Transform>();
        }

        protected override void OnExecute()
        {
            // Nothing is computed when there is no output to receive it.
            if (_output == null) return;

            Transform t1 = _t1Var.GetComponent(_t1);
            Transform t2 = _t2Var.GetComponent(_t2);

            if (t1 == null || t2 == null) return;

            // The Variable override works in terms of Enum, so the serialized value is boxed as
            // Enum for the call and the result is cast back to Direction.
            Direction direction = (Direction)_directionVar.GetValue((Enum)_direction);
            // Example: if t2 sits at the origin with its selected direction (0,0,1) and t1 is at
            // (1,0,0), the vector is (1,0,0) and the angle is 90. Directly ahead gives 0 and
            // directly behind gives 180. Vector3.Angle is unsigned, so left and right of the axis
            // give the same result.
            float angle = Vector3.Angle(t1.position - t2.position, TransformUtils.GetDirection(t2, direction));
            _output.SetValue(angle);
        }
    }

    #endregion

    #region Animation and Animator

    /// <summary>
    /// Copies one member of an Animation component, chosen by _property, into _output.
    /// </summary>
    [Help("es", "Lee una propiedad del componente Animation especificado.")]
    [Help("en", "Gets a property of the specified Animation component.")]
    [AddComponentMenu("")]
    public sealed class GetAnimationProperty : Function
    {
        /// <summary>
        /// Unity stores serialized enum fields by their integer value, so inserting or reordering
        /// members changes which property existing saved selections refer to.
        /// </summary>
        public enum Property
        {
            AnimatePhysics,
            Clip,
            CullingType,
            IsPlaying,
            LocalBounds,
            PlayAutomatically,
            WrapMode
        }

        [SerializeField] private Animation _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            // Editor reset default: the Animation on this GameObject, or null when it has none.
            _source = gameObject.GetComponent<Animation>();
        }

        protected override void OnExecute()
        {
            Animation source = _sourceVar.GetComponent(_source);
            // Without a component nothing is written, and _output keeps whatever it held.
            if (source == null) return;

            switch (_property)
            {
                case Property.AnimatePhysics: _output.SetValue(source.animatePhysics); break;
                case Property.Clip: _output.SetValue(source.clip); break;
                case Property.CullingType: _output.SetValue(source.cullingType); break;
                case Property.IsPlaying: _output.SetValue(source.isPlaying); break;
                case Property.LocalBounds: _output.SetValue(source.localBounds); break;
                case Property.PlayAutomatically: _output.SetValue(source.playAutomatically); break;
                case Property.WrapMode: _output.SetValue(source.wrapMode); break;
            }
        }
    }

    /// <summary>
    /// Copies one member of an Animator, chosen by _property, into _output. The members cover
    /// vectors, quaternions, floats, ints, bools, enums and asset references such as the avatar and
    /// controller.
    /// </summary>
    [Help("en", "Gets a property of the specified Animator component.")]
    [Help("es", "Lee una propiedad del componente Animator especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAnimatorProperty : Function
    {
        /// <summary>
        /// Stored by integer value like the other Property enums, so member order fixes what saved
        /// selections mean.
        /// </summary>
        public enum Property
        {
            AngularVelocity,
            ApplyRootMotion,
            Avatar,
            BodyPosition,
            BodyRotation,
            CullingMode,
            DeltaPosition,
            DeltaRotation,
            FeetPivotActive,
            FireEvents,
            GravityWeight,
            HasRootMotion,
            HasTransformHierarchy,
            HumanScale,
            IsHuman,
            IsInitialized,
            IsMatchingTarget,
            IsOptimizable,
            LayerCount,
            LayersAffectMassCenter,
            LeftFeetBottomHeight,
            LinearVelocityBlending,
            LogWarnings,
            ParameterCount,
            PivotPosition,
            PivotWeight,
            PlaybackTime,
            RecorderMode,
            RecorderStartTime,
            RecorderStopTime,
            RightFeetBottomHeight,
            RootPosition,
            RootRotation,
            RuntimeAnimatorController,
            Speed,
            StabilizeFeet,
            TargetPosition,
            TargetRotation,
            UpdateMode,
            Velocity
        }

        [SerializeField] private Animator _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<Animator>();
        }

        protected override void OnExecute()
        {
            Animator source = _sourceVar.GetComponent(_source);
            // A missing Animator leaves _output untouched.
            if (source == null) return;

            switch (_property)
            {
                case Property.AngularVelocity: _output.SetValue(source.angularVelocity); break;
                case Property.ApplyRootMotion: _output.SetValue(source.applyRootMotion); break;
                case Property.Avatar: _output.SetValue(source.avatar); break;
                case Property.BodyPosition: _output.SetValue(source.bodyPosition); break;
                case Property.BodyRotation: _output.SetValue(source.bodyRotation); break;
                case Property.CullingMode: _output.SetValue(source.cullingMode); break;
                case Property.DeltaPosition: _output.SetValue(source.deltaPosition); break;
                case Property.DeltaRotation: _output.SetValue(source.deltaRotation); break;
                case Property.FeetPivotActive: _output.SetValue(source.feetPivotActive); break;
                case Property.FireEvents: _output.SetValue(source.fireEvents); break;
                case Property.GravityWeight: _output.SetValue(source.gravityWeight); break;
                case Property.HasRootMotion: _output.SetValue(source.hasRootMotion); break;
                case Property.HasTransformHierarchy: _output.SetValue(source.hasTransformHierarchy); break;
                case Property.HumanScale: _output.SetValue(source.humanScale); break;
                case Property.IsHuman: _output.SetValue(source.isHuman); break;
                case Property.IsInitialized: _output.SetValue(source.isInitialized); break;
                case Property.IsMatchingTarget: _output.SetValue(source.isMatchingTarget); break;
                case Property.IsOptimizable: _output.SetValue(source.isOptimizable); break;
                // LayerCount and ParameterCount are ints; the other numeric scalars in this switch
                // are floats.
                case Property.LayerCount: _output.SetValue(source.layerCount); break;
                case Property.LayersAffectMassCenter: _output.SetValue(source.layersAffectMassCenter); break;
                case Property.LeftFeetBottomHeight: _output.SetValue(source.leftFeetBottomHeight); break;
                case Property.LinearVelocityBlending: break;
                case Property.LogWarnings: _output.SetValue(source.logWarnings); break;
                case Property.ParameterCount: _output.SetValue(source.parameterCount); break;
                case Property.PivotPosition: _output.SetValue(source.pivotPosition); break;
                case Property.PivotWeight: _output.SetValue(source.pivotWeight); break;
                case Property.PlaybackTime: _output.SetValue(source.playbackTime); break;
                case Property.RecorderMode: _output.SetValue(source.recorderMode); break;
                case Property.RecorderStartTime: _output.SetValue(source.recorderStartTime); break;
                case Property.RecorderStopTime: _output.SetValue(source.recorderStopTime); break;
                case Property.RightFeetBottomHeight: _output.SetValue(source.rightFeetBottomHeight); break;
                case Property.RootPosition: _output.SetValue(source.rootPosition); break;
                case Property.RootRotation: _output.SetValue(source.rootRotation); break;
                case Property.RuntimeAnimatorController: _output.SetValue(source.runtimeAnimatorController); break;
                case Property.Speed: _output.SetValue(source.speed); break;
                case Property.StabilizeFeet: _output.SetValue(source.stabilizeFeet); break;
                case Property.TargetPosition: _output.SetValue(source.targetPosition); break;
                case Property.TargetRotation: _output.SetValue(source.targetRotation); break;
                case Property.UpdateMode: _output.SetValue(source.updateMode); break;
                case Property.Velocity: _output.SetValue(source.velocity); break;
            }
        }
    }

    /// <summary>
    /// Reads the current value of one Animator parameter, chosen by its position in the Animator's
    /// parameters array, and writes it to _output as a bool, float or int.
    /// </summary>
    [Help("en", "Gets the value of the specified Animator parameter.")]
    [Help("es", "Obtiene el valor del parámetro de Animator especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAnimatorParameter : Function
    {
        [SerializeField] private Animator _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Position in source.parameters; it must be below the parameter count, since the array is
        /// indexed directly.
        /// </summary>
        [SerializeField] private int _parameterIndex;
        [SerializeField] private string _parameterName;

        protected override void OnExecute()
        {
            Animator source = _sourceVar.GetComponent(_source);
            if (source == null) return;

            // The entry's own name is passed to the typed getter below, so the value read depends
            // only on _parameterIndex.
            var param = source.parameters[_parameterIndex];
            // An entry that is null ends the call without writing.
            if (param == null) return;

            switch (param.type)
            {
                // Triggers are read with GetBool, so they produce a bool just like Bool
                // parameters.
                case AnimatorControllerParameterType.Bool:
                case AnimatorControllerParameterType.Trigger: _output.SetValue(source.GetBool(param.name)); break;
                case AnimatorControllerParameterType.Float: _output.SetValue(source.GetFloat(param.name)); break;
                case AnimatorControllerParameterType.Int: _output.SetValue(source.GetInteger(param.name)); break;
            }
        }
    }

    /// <summary>
    /// Reads one static Application member into _output. It needs no component, so it has no source
    /// fields or OnReset.
    /// </summary>
    [AddComponentMenu("")]
    [Help("es", "Lee el valor de una propiedad de la aplicación.")]
    [Help("en", "Gets the value of a property of the application.")]
    public sealed class GetApplicationProperty : Function
    {
        /// <summary>
        /// Stored by integer value like the other Property enums, so member order fixes what saved
        /// selections mean.
        /// </summary>
        public enum Property
        {
            AbsoluteURL,
            BackgroundLoadingPriority,
            Identifier,
            CloudProjectId,
            CompanyName,
            DataPath,
            Genuine,
            GenuineCheckAvailable,
            InstallMode,
            InternetReachability,
            IsConsolePlatform,
            IsEditor,
            IsMobilePlatform,
            IsPlaying,
            IsWebPlayer,
            PersistentDataPath,
            Platform,
            ProductName,
            RunInBackground,
            SandboxType,
            SrcValue,
            StreamedBytes,
            StreamingAssetsPath,
            SystemLanguage,
            TargetFrameRate,
            TemporaryCachePath,
            UnityVersion,
            Version,
            WebSecurityEnabled
        }

        [SerializeField] private Property _property;

        protected override void OnExecute()
        {
            switch (_property)
            {
                case Property.AbsoluteURL: _output.SetValue(Application.absoluteURL); break;
                case Property.BackgroundLoadingPriority: _output.SetValue(Application.backgroundLoadingPriority); break;
                case Property.Identifier: _output.SetValue(Application.identifier); break;
                case Property.CloudProjectId: _output.SetValue(Application.cloudProjectId); break;
                case Property.CompanyName: _output.SetValue(Application.companyName); break;
                case Property.DataPath: _output.SetValue(Application.dataPath); break;
                case Property.Genuine: _output.SetValue(Application.genuine); break;
                case Property.GenuineCheckAvailable: _output.SetValue(Application.genuineCheckAvailable); break;
                case Property.InstallMode: _output.SetValue(Application.installMode); break;
                case Property.InternetReachability: _output.SetValue(Application.internetReachability); break;
                case Property.IsConsolePlatform: _output.SetValue(Application.isConsolePlatform); break;
                case Property.IsEditor: _output.SetValue(Application.isEditor); break;
                case Property.IsMobilePlatform: _output.SetValue(Application.isMobilePlatform); break;
                case Property.IsPlaying: _output.SetValue(Application.isPlaying); break;
                // Answered by comparing the running platform with WebGLPlayer rather than by a
                // dedicated Application member.
                case Property.IsWebPlayer: _output.SetValue(Application.platform == RuntimePlatform.WebGLPlayer); break;
                case Property.PersistentDataPath: _output.SetValue(Application.persistentDataPath); break;
                case Property.Platform: _output.SetValue(Application.platform); break;
                case Property.ProductName: _output.SetValue(Application.productName); break;
                case Property.RunInBackground: _output.SetValue(Application.runInBackground); break;
                case Property.SandboxType: _output.SetValue(Application.sandboxType); break;
                // These two selections write nothing to _output; they only log a warning against
                // this GameObject.
                case Property.SrcValue: Log.Warning("Property 'Src Value' is obsolete. (Get Application Property)", gameObject); break;
                case Property.StreamedBytes: Log.Warning("Property 'Streamed Bytes' is obsolete. (Get Application Property)", gameObject); break;
                case Property.StreamingAssetsPath: _output.SetValue(Application.streamingAssetsPath); break;
                case Property.SystemLanguage: _output.SetValue(Application.systemLanguage); break;
                case Property.TargetFrameRate: _output.SetValue(Application.targetFrameRate); break;
                case Property.TemporaryCachePath: _output.SetValue(Application.temporaryCachePath); break;
                case Property.UnityVersion: _output.SetValue(Application.unityVersion); break;
                case Property.Version: _output.SetValue(Application.version); break;
                case Property.WebSecurityEnabled: break;
            }
        }
    }

    /// <summary>
    /// Copies one AreaEffector2D setting, chosen by _property, into _output.
    /// </summary>
    [Help("en", "Gets a property of the specified AreaEffector2D component.")]
    [Help("es", "Lee una propiedad del componente AreaEffector2D especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAreaEffector2DProperty : Function
    {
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

        [SerializeField] private AreaEffector2D _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            // Editor reset default: the effector on this GameObject, or null when it has none.
            _source = gameObject.GetComponent<AreaEffector2D>();
        }

        protected override void OnExecute()
        {
            AreaEffector2D source = _sourceVar.GetComponent(_source);
            if (source == null) return;

            switch (_property)
            {
                case Property.AngularDrag: _output.SetValue(source.angularDrag); break;
                // An int bitmask of layers, one bit per included layer; e.g. layers 0 and 3 give 1
                // + 8 = 9.
                case Property.ColliderMask: _output.SetValue(source.colliderMask); break;
                case Property.Drag: _output.SetValue(source.drag); break;
                // In degrees, measured in world or local space according to useGlobalAngle.
                case Property.ForceAngle: _output.SetValue(source.forceAngle); break;
                case Property.ForceMagnitude: _output.SetValue(source.forceMagnitude); break;
                case Property.ForceTarget: _output.SetValue(source.forceTarget); break;
                case Property.ForceVariation: _output.SetValue(source.forceVariation); break;
                case Property.UseColliderMask: _output.SetValue(source.useColliderMask); break;
                case Property.UseGlobalAngle: _output.SetValue(source.useGlobalAngle); break;
            }
        }
    }

    /// <summary>
    /// Copies one AudioChorusFilter setting, chosen by _property, into _output.
    /// </summary>
    [Help("en", "Gets a property of the specified AudioChorusFilter component.")]
    [Help("es", "Lee una propiedad del componente AudioChorusFilter especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioChorusFilterProperty : Function
    {
        public enum Property
        {
            Delay,
            Depth,
            DryMix,
            Rate,
            WetMix1,
            WetMix2,
            WetMix3
        }

        [SerializeField] private AudioChorusFilter _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            // Editor reset default: the chorus filter on this GameObject, or null when it has
            // none.
            _source = gameObject.GetComponent<AudioChorusFilter>();
        }

        protected override void OnExecute()
        {
            AudioChorusFilter source = _sourceVar.GetComponent(_source);
            if (source == null) return;

            // Every member read here is a float, so all selections produce the same output type.
            switch (_property)
            {
                case Property.Delay: _output.SetValue(source.delay); break;
                case Property.Depth: _output.SetValue(source.depth); break;
                case Property.DryMix: _output.SetValue(source.dryMix); break;
                case Property.Rate: _output.SetValue(source.rate); break;
                case Property.WetMix1: _output.SetValue(source.wetMix1); break;
                case Property.WetMix2: _output.SetValue(source.wetMix2); break;
                case Property.WetMix3: _output.SetValue(source.wetMix3); break;
            }
        }
    }

    #endregion
}

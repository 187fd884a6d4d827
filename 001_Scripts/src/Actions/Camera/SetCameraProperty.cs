/*
 * Writes one chosen property of a Unity Camera when the action runs. OnReset sets the target to
 * Camera.main and the color field to black. OnExecute resolves the camera, then switches on
 * _property to pick two things: which serialized value field goes into _valueVar.GetValue, and
 * which Camera property receives the result. Several enum members share one value field, so each
 * float, bool, rect and layer field serves more than one property.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Sets a property of the specified Camera.")]
    [Help("es", "Modifica una propiedad de la Camera especificada.")]
    [AddComponentMenu("")]
    public sealed class SetCameraProperty : Action
    {
        #region Properties
        /// <summary>
        /// Selects which Camera property OnExecute writes. Members are matched one by one in the
        /// switch. A member with no case there makes OnExecute resolve the camera and write
        /// nothing.
        /// </summary>
        public enum Property
        {
            Aspect,
            BackgroundColor,
            ClearFlags,
            CullingMask,
            Depth,
            DepthTextureMode,
            Enabled,
            EventMask,
            FarClipPlane,
            FieldOfView,
            HDR,
            LayerCullDistances,
            LayerCullSpherical,
            NearClipPlane,
            Ortographic,
            OrtographicSize,
            PixelRect,
            Rect,
            RenderingPath,
            StereoConvergence,
            StereoSeparation,
            TargetTexture,
            TransparencySortMode,
            UseOcclusionCulling
        }
        #endregion

        #region Variables
        /// <summary>
        /// Camera set in the inspector or by OnReset. When it is non-null it is used as is, and
        /// _targetVar is not consulted.
        /// </summary>
        [SerializeField] private Camera _target;
        /// <summary>
        /// Source for the camera, consulted only when _target is null.
        /// </summary>
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;
        /// <summary>
        /// Shared by Aspect, Depth, FarClipPlane, FieldOfView, NearClipPlane, OrtographicSize,
        /// StereoConvergence and StereoSeparation. Switching _property among these keeps the same
        /// number, so setting Depth to 5 and then choosing FieldOfView would pass 5 as the field of
        /// view.
        /// </summary>
        [SerializeField] private float _floatValue;
        /// <summary>
        /// Shared by Enabled, HDR, LayerCullSpherical, Ortographic and UseOcclusionCulling.
        /// </summary>
        [SerializeField] private bool _boolValue;
        [SerializeField] private Color _colorValue;
        [SerializeField] private CameraClearFlags _clearFlagsValue;
        /// <summary>
        /// Shared by PixelRect and Rect, even though one is in pixels and the other in normalized
        /// viewport units.
        /// </summary>
        [SerializeField] private Rect _rectValue;
        /// <summary>
        /// Shared by CullingMask and EventMask.
        /// </summary>
        [SerializeField] private LayerMask _layersValue;
        [SerializeField] private DepthTextureMode _depthTextureModeValue;
        [SerializeField] private RenderingPath _renderingPathValue;
        [SerializeField] private RenderTexture _renderTextureValue;
        [SerializeField] private TransparencySortMode _transparencySortModeValue;
        /// <summary>
        /// Every case passes its serialized field to this variable's GetValue and assigns what
        /// comes back, so this is consulted whatever _property is.
        /// </summary>
        [SerializeField] private Variable _valueVar;
        #endregion

        #region Methods
        /// <summary>
        /// Camera.main is null when no enabled camera is tagged MainCamera. In that case OnExecute
        /// falls back to _targetVar.
        /// </summary>
        protected override void OnReset()
        {
            _target = Camera.main;
            _colorValue = Color.black;
        }

        protected override void OnExecute()
        {
            // The direct reference is tried first. On the fallback path _targetVar.GetComponent
            // receives _target, which is null there. If both yield null, the method returns
            // without writing anything.
            Camera target = _target;
            if(target == null) target = _targetVar.GetComponent<Camera>(_target);
            if(target == null) return;

            switch(_property)
            {
                case Property.Aspect:
                    target.aspect = _valueVar.GetValue(_floatValue);
                    break;
                case Property.BackgroundColor:
                    target.backgroundColor = _valueVar.GetValue(_colorValue);
                    break;
                case Property.ClearFlags:
                    // GetValue's result is cast back to CameraClearFlags before assignment. The
                    // other enum-typed properties below follow the same pattern.
                    target.clearFlags = (CameraClearFlags)_valueVar.GetValue(_clearFlagsValue);
                    break;
                case Property.CullingMask:
                    target.cullingMask = _valueVar.GetValue(_layersValue);
                    break;
                case Property.Depth:
                    target.depth = _valueVar.GetValue(_floatValue);
                    break;
                case Property.DepthTextureMode:
                    target.depthTextureMode = (DepthTextureMode)_valueVar.GetValue(_depthTextureModeValue);
                    break;
                case Property.Enabled:
                    target.enabled = _valueVar.GetValue(_boolValue);
                    break;
                case Property.EventMask:
                    target.eventMask = _valueVar.GetValue(_layersValue);
                    break;
                case Property.FarClipPlane:
                    target.farClipPlane = _valueVar.GetValue(_floatValue);
                    break;
                case Property.FieldOfView:
                    target.fieldOfView = _valueVar.GetValue(_floatValue);
                    break;
                case Property.HDR:
                    // The HDR member writes Camera.allowHDR.
                    target.allowHDR = _valueVar.GetValue(_boolValue);
                    break;
                case Property.LayerCullSpherical:
                    target.layerCullSpherical = _valueVar.GetValue(_boolValue);
                    break;
                case Property.NearClipPlane:
                    target.nearClipPlane = _valueVar.GetValue(_floatValue);
                    break;
                case Property.Ortographic:
                    target.orthographic = _valueVar.GetValue(_boolValue);
                    break;
                case Property.OrtographicSize:
                    target.orthographicSize = _valueVar.GetValue(_floatValue);
                    break;
                case Property.PixelRect:
                    target.pixelRect = _valueVar.GetValue(_rectValue);
                    break;
                case Property.Rect:
                    target.rect = _valueVar.GetValue(_rectValue);
                    break;
                case Property.RenderingPath:
                    target.renderingPath = (RenderingPath)_valueVar.GetValue(_renderingPathValue);
                    break;
                case Property.StereoConvergence:
                    target.stereoConvergence = _valueVar.GetValue(_floatValue);
                    break;
                case Property.StereoSeparation:
                    target.stereoSeparation = _valueVar.GetValue(_floatValue);
                    break;
                case Property.TargetTexture:
                    // The as cast yields null if the returned object is not a RenderTexture.
                    // Assigning null to targetTexture makes the camera render to the screen again.
                    target.targetTexture = _valueVar.GetValue(_renderTextureValue) as RenderTexture;
                    break;
                case Property.TransparencySortMode:
                    target.transparencySortMode = (TransparencySortMode)_valueVar.GetValue(_transparencySortModeValue);
                    break;
                case Property.UseOcclusionCulling:
                    target.useOcclusionCulling = _valueVar.GetValue(_boolValue);
                    break;
            }
        }
        #endregion
    }
}

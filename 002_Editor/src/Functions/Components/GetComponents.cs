/*
 * Draws Unity inspectors for function components that read one property from a bounds value, a UI
 * button, a camera, a canvas group, a canvas, a canvas scaler, or that fetch a child GameObject.
 * Each editor runs the same pattern in OnActionGUI. It draws the input field, which pairs a stored
 * value with a variable alternative, and then the property selector. It then casts the selector's
 * enumValueIndex back to the component's Property enum and calls OutputField with the matching
 * data type or Unity type. The selector is drawn before the switch reads it, so the declared
 * output type follows the selection made in that same pass.
 */
using System;
using UnityEngine;
using UnityEditor;
using UnityEngine.UI;

namespace PelreLia
{
	/// <summary>
	/// Inspector for GetBoundsProperty, which outputs either a whole Bounds vector or one axis of
	/// it.
	/// </summary>
	[CustomEditor(typeof(GetBoundsProperty))]
	internal sealed class GetBoundsComponentEditor : FunctionEditor
	{
		SerializedProperty _bounds;
		SerializedProperty _boundsVar;
		SerializedProperty _property;

		/// <summary>
		/// The switch maps each selection to an output type. A whole vector such as Size gives
		/// Vector3, and a single axis such as Size_Y gives Float. A value not listed in the switch
		/// leads to no OutputField call, so there is no output slot.
		/// </summary>
		protected override void OnActionGUI()
		{
			// The bounds input is given as a fixed value or as a variable; no component type is
			// passed because Bounds is read directly.
			PropertyField("Bounds", _bounds, _boundsVar);

			PropertyField("Property", _property);
			
			// Get data type of property
			switch ((BoundsProperty)_property.enumValueIndex)
			{
				// These five name a full vector member of Bounds, so the output carries all three
				// axes.
				case BoundsProperty.Center:
				case BoundsProperty.Max:
				case BoundsProperty.Min:
				case BoundsProperty.Size:
				case BoundsProperty.Extents:
					OutputField(DataType.Vector3);
					break;
					
				// Each of these picks one axis of a vector member, so the output is a single
				// float.
				case BoundsProperty.Center_X:
				case BoundsProperty.Center_Y:
				case BoundsProperty.Center_Z:
				case BoundsProperty.Max_X:
				case BoundsProperty.Max_Y:
				case BoundsProperty.Max_Z:
				case BoundsProperty.Min_X:
				case BoundsProperty.Min_Y:
				case BoundsProperty.Min_Z:
				case BoundsProperty.Size_X:
				case BoundsProperty.Size_Y:
				case BoundsProperty.Size_Z:
				case BoundsProperty.Extents_X:
				case BoundsProperty.Extents_Y:
				case BoundsProperty.Extents_Z:
					OutputField(DataType.Float);
					break;
			}
		}
	}


	/// <summary>
	/// Passing true to CustomEditor makes Unity also use this inspector for classes derived from
	/// GetButtonProperty.
	/// </summary>
	[CustomEditor(typeof(GetButtonProperty), true)]
    internal sealed class GetButtonPropertyEditor : FunctionEditor
    {
        /// <summary>
        /// Property labels are built once when the type is first used and shared by every instance
        /// of this editor; the second argument's effect is defined by EnumUtils.
        /// </summary>
        static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetButtonProperty.Property), true);

        SerializedProperty _source;
        SerializedProperty _sourceVar;
        SerializedProperty _property;

        protected override void OnActionGUI()
        {
			// The source is limited to Button, so the variable alternative is expected to hold a
			// Button.
			PropertyField("Source", _source, _sourceVar, typeof(Button));

			PropertyField("Property", _property, _properties);
			
			// Get data type of property
			switch ((GetButtonProperty.Property)_property.enumValueIndex)
			{
				// Each of the four ColorBlock entries is handled in its own case, but all of them
				// produce the same Color output.
				case GetButtonProperty.Property.Colors_DisabledColor:
                    OutputField(DataType.Color);
                    break;

                case GetButtonProperty.Property.Colors_HighlightedColor:
                    OutputField(DataType.Color);
                    break;
                
                case GetButtonProperty.Property.Colors_NormalColor:
                    OutputField(DataType.Color);
                    break;

                case GetButtonProperty.Property.Colors_PressedColor:
                    OutputField(DataType.Color);
                    break;

                // Members that hold Unity objects or enums declare their concrete type with
                // typeof. Strings, floats and booleans use the DataType constants instead.
                case GetButtonProperty.Property.Animator: OutputField(typeof(Animator)); break;
                case GetButtonProperty.Property.AnimationTriggers_DisabledTrigger: OutputField(DataType.String); break;
                case GetButtonProperty.Property.AnimationTriggers_HighlightedTrigger: OutputField(DataType.String); break;
                case GetButtonProperty.Property.AnimationTriggers_NormalTrigger: OutputField(DataType.String); break;
                case GetButtonProperty.Property.AnimationTriggers_PressedTrigger: OutputField(DataType.String); break;
                case GetButtonProperty.Property.Colors_ColorMultiplier: OutputField(DataType.Float); break;
                case GetButtonProperty.Property.Colors_FadeDuration: OutputField(DataType.Float); break;
                case GetButtonProperty.Property.Image: OutputField(typeof(Image)); break;
                case GetButtonProperty.Property.Interactable: OutputField(DataType.Boolean); break;
                // Navigation mode and transition are enum values, so the output is typed as that
                // enum and not as an integer.
                case GetButtonProperty.Property.Navigation_Mode: OutputField(typeof(UnityEngine.UI.Navigation.Mode)); break;
                // Every explicit navigation target is a Selectable reference, so all four
                // directions share one output type.
                case GetButtonProperty.Property.Navigation_SelectOnDown: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.Navigation_SelectOnLeft: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.Navigation_SelectOnRight: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.Navigation_SelectOnUp: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.SpriteState_HighlightedSprite: OutputField(typeof(Sprite)); break;
                case GetButtonProperty.Property.SpriteState_DisabledSprite: OutputField(typeof(Sprite)); break;
                case GetButtonProperty.Property.SpriteState_PressedSprite: OutputField(typeof(Sprite)); break;
                case GetButtonProperty.Property.TargetGraphic: OutputField(typeof(Graphic)); break;
                case GetButtonProperty.Property.Transition: OutputField(typeof(UnityEngine.UI.Selectable.Transition)); break;
            }
        }
    }

    /// <summary>
    /// Inspector for GetCameraProperty. This one declares scalar outputs with typeof(float),
    /// typeof(int) and typeof(bool) instead of the DataType constants.
    /// </summary>
    [CustomEditor(typeof(GetCameraProperty), true)]
    internal sealed class GetCameraPropertyEditor : FunctionEditor
    {
        static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetCameraProperty.Property), false);

        SerializedProperty _source;
        SerializedProperty _sourceVar;
        SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(Camera));
            PropertyField("Property", _property, _properties);

            // The cast only selects the correct case while the enum members keep their default
            // values, which run in declaration order from zero.
            switch ((GetCameraProperty.Property)_property.enumValueIndex)
            {
                case GetCameraProperty.Property.ActualRenderingPath:
                case GetCameraProperty.Property.RenderingPath:
                    OutputField(typeof(RenderingPath));
                    break;

                // Every member in this group is a single float value on the camera.
                case GetCameraProperty.Property.Aspect:
                case GetCameraProperty.Property.Depth:
                case GetCameraProperty.Property.FarClipPlane:
                case GetCameraProperty.Property.FieldOfView:
                case GetCameraProperty.Property.NearClipPlane:
                case GetCameraProperty.Property.OrtographicSize:
                case GetCameraProperty.Property.StereoConvergence:
                case GetCameraProperty.Property.StereoSeparation:
                    OutputField(typeof(float));
                    break;

                case GetCameraProperty.Property.BackgroundColor:
                    OutputField(typeof(Color));
                    break;

                case GetCameraProperty.Property.ClearFlags:
                    OutputField(typeof(CameraClearFlags));
                    break;

                // The layer masks are bit fields, and the pixel dimensions are whole numbers, so
                // both are output as int.
                case GetCameraProperty.Property.CullingMask:
                case GetCameraProperty.Property.EventMask:
                case GetCameraProperty.Property.PixelHeight:
                case GetCameraProperty.Property.PixelWidth:
                    OutputField(typeof(int));
                    break;

                case GetCameraProperty.Property.DepthTextureMode:
                    OutputField(typeof(DepthTextureMode));
                    break;

                case GetCameraProperty.Property.Enabled:
                case GetCameraProperty.Property.HDR:
                case GetCameraProperty.Property.LayerCullSpherical:
                case GetCameraProperty.Property.Ortographic:
                case GetCameraProperty.Property.StereoEnabled:
                case GetCameraProperty.Property.UseOcclusionCulling:
                    OutputField(typeof(bool));
                    break;

                case GetCameraProperty.Property.LayerCullDistances:
                    break;

                // PixelRect and Rect both describe a Rect, so they share one output type.
                case GetCameraProperty.Property.PixelRect:
                case GetCameraProperty.Property.Rect:
                    OutputField(typeof(Rect));
                    break;

                case GetCameraProperty.Property.TargetTexture:
                    OutputField(typeof(RenderTexture));
                    break;

                case GetCameraProperty.Property.TransparencySortMode:
                    OutputField(typeof(TransparencySortMode));
                    break;

                // The camera velocity is a world-space Vector3.
                case GetCameraProperty.Property.Velocity:
                    OutputField(typeof(Vector3));
                    break;
            }
        }
    }

    /// <summary>
    /// Inspector for GetCanvasGroupProperty, which outputs a single float or a boolean.
    /// </summary>
    [CustomEditor(typeof(GetCanvasGroupProperty), true)]
    internal sealed class GetCanvasGroupPropertyEditor : FunctionEditor
    {
        /// <summary>
        /// These labels are written out by hand instead of being generated. They follow the order
        /// of the enum members handled in the switch below, so a new member needs a label at the
        /// matching position.
        /// </summary>
        static string[] _properties = new string[]
        {
            "Alpha",
            "Blocks Raycasts",
            "IgnoreParentGroups",
            "Interactable",
        };

        SerializedProperty _source;
        SerializedProperty _sourceVar;
        SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(CanvasGroup));
            PropertyField("Property", _property, _properties);

            switch ((GetCanvasGroupProperty.Property)_property.enumValueIndex)
            {
                // Alpha is the only numeric member. The other three are flags.
                case GetCanvasGroupProperty.Property.Alpha:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasGroupProperty.Property.BlocksRaycasts:
                case GetCanvasGroupProperty.Property.IgnoreParentGroups:
                case GetCanvasGroupProperty.Property.Interactable:
                    OutputField(DataType.Boolean);
                    break;
            }
        }
    }

    /// <summary>
    /// Inspector for GetCanvasProperty, whose outputs range from numbers and flags to Rect,
    /// RenderMode and Camera.
    /// </summary>
    [CustomEditor(typeof(GetCanvasProperty), true)]
    internal sealed class GetCanvasPropertyEditor : FunctionEditor
    {
        static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetCanvasProperty.Property), false);

        SerializedProperty _source;
        SerializedProperty _sourceVar;
        SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(Canvas));
            PropertyField("Property", _property, _properties);

            // Get data type of property
            switch ((GetCanvasProperty.Property)_property.enumValueIndex)
            {
                case GetCanvasProperty.Property.PlaneDistance:
                case GetCanvasProperty.Property.ReferencePixelsPerUnit:
                case GetCanvasProperty.Property.ScaleFactor:
                    OutputField(DataType.Float);
                    break;

                // SortingOrder and RenderOrder, further down, are both whole numbers and both use
                // DataType.Integer.
                case GetCanvasProperty.Property.SortingOrder:
                    OutputField(DataType.Integer);
                    break;

                case GetCanvasProperty.Property.PixelRect:
                    OutputField(typeof(Rect));
                    break;

                case GetCanvasProperty.Property.IsRootCanvas:
                case GetCanvasProperty.Property.OverridePixelPerfect:
                case GetCanvasProperty.Property.OverrideSorting:
                case GetCanvasProperty.Property.PixelPerfect:
                    OutputField(DataType.Boolean);
                    break;

                // The render mode is output as Unity's RenderMode enum type.
                case GetCanvasProperty.Property.RenderMode:
                    OutputField(typeof(RenderMode));
                    break;

                case GetCanvasProperty.Property.RenderOrder:
                    OutputField(DataType.Integer);
                    break;

                // The sorting layer name is declared with typeof(string) and not with
                // DataType.String.
                case GetCanvasProperty.Property.SortingLayerName:
                    OutputField(typeof(string));
                    break;

                case GetCanvasProperty.Property.WorldCamera:
                    OutputField(typeof(Camera));
                    break;
            }
        }
    }

    /// <summary>
    /// Inspector for GetCanvasScalerProperty. Its numeric settings are floats, and its mode
    /// settings are nested CanvasScaler enums.
    /// </summary>
    [CustomEditor(typeof(GetCanvasScalerProperty), true)]
    internal sealed class GetCanvasScalerPropertyEditor : FunctionEditor
    {
        static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetCanvasScalerProperty.Property), true);

        SerializedProperty _source;
        SerializedProperty _sourceVar;
        SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(CanvasScaler));
            PropertyField("Property", _property, _properties);

            // Get data type of property
            switch ((GetCanvasScalerProperty.Property)_property.enumValueIndex)
            {
                // DefaultSpriteDPI, DynamicPixelsPerUnit, FallbackScreenDPI, MatchWidthOrHeight
                // and ReferencePixelsPerUnit all output Float, each in its own case.
                case GetCanvasScalerProperty.Property.DefaultSpriteDPI:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasScalerProperty.Property.DynamicPixelsPerUnit:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasScalerProperty.Property.FallbackScreenDPI:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasScalerProperty.Property.MatchWidthOrHeight:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasScalerProperty.Property.PhysicalUnit:
                    OutputField(typeof(CanvasScaler.Unit));
                    break;

                // The reference resolution is a width and height pair, so its output is a Vector2.
                case GetCanvasScalerProperty.Property.ReferenceResolution:
                    OutputField(typeof(Vector2));
                    break;

                case GetCanvasScalerProperty.Property.ReferencePixelsPerUnit:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasScalerProperty.Property.ScreenMatchMode:
                    OutputField(typeof(CanvasScaler.ScreenMatchMode));
                    break;

                case GetCanvasScalerProperty.Property.UiScaleMode:
                    OutputField(typeof(CanvasScaler.ScaleMode));
                    break;
            }
        }
    }

	/// <summary>
	/// Inspector for GetChild, which has no property selector. Its output type is fixed to
	/// GameObject whatever index is chosen.
	/// </summary>
	[CustomEditor(typeof(PelreLia.GetChild), true)]
	internal sealed class GetChildEditor : FunctionEditor
	{
		SerializedProperty _target;
		SerializedProperty _targetVar;
		SerializedProperty _childIndex;
		SerializedProperty _childIndexVar;
		


		protected override void OnActionGUI()
		{
			// Both the parent and the index can come from a stored value or from a variable, and
			// the parent is limited to GameObject.
			PropertyField("Of GameObject", _target, _targetVar, typeof(GameObject));
			PropertyField("Child Index", _childIndex, _childIndexVar);

			// The declared output does not depend on the other fields, so it is written
			// unconditionally on each pass.
			OutputField(typeof(GameObject));
		}
	}
}

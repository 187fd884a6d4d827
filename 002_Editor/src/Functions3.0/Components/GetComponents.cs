using System;
using UnityEngine;
using UnityEditor;
using UnityEngine.UI;

namespace PelreLia
{
	[CustomEditor(typeof(GetBoundsProperty))]
	internal sealed class GetBoundsComponentEditor : FunctionEditor
	{
		SerializedProperty _bounds;
		SerializedProperty _boundsVar;
		SerializedProperty _property;

		protected override void OnActionGUI()
		{
			PropertyField("Bounds", _bounds, _boundsVar);

			PropertyField("Property", _property);
			
			// Get data type of property
			switch ((BoundsProperty)_property.enumValueIndex)
			{
				case BoundsProperty.Center:
				case BoundsProperty.Max:
				case BoundsProperty.Min:
				case BoundsProperty.Size:
				case BoundsProperty.SizeHalf:
					OutputField(DataType.Vector3);
					break;
					
				case BoundsProperty.CenterX:
				case BoundsProperty.CenterY:
				case BoundsProperty.CenterZ:
				case BoundsProperty.MaxX:
				case BoundsProperty.MaxY:
				case BoundsProperty.MaxZ:
				case BoundsProperty.MinX:
				case BoundsProperty.MinY:
				case BoundsProperty.MinZ:
				case BoundsProperty.SizeX:
				case BoundsProperty.SizeY:
				case BoundsProperty.SizeZ:
				case BoundsProperty.SizeHalfX:
				case BoundsProperty.SizeHalfY:
				case BoundsProperty.SizeHalfZ:
					OutputField(DataType.Float);
					break;
			}
		}
	}


	[CustomEditor(typeof(GetButtonProperty), true)]
    internal sealed class GetButtonPropertyEditor : FunctionEditor
    {
        static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetButtonProperty.Property), true);

        SerializedProperty _source;
        SerializedProperty _sourceVar;
        SerializedProperty _property;

        protected override void OnActionGUI()
        {
			PropertyField("Source", _source, _sourceVar, typeof(Button));

			PropertyField("Property", _property, _properties);
			
			// Get data type of property
			switch ((GetButtonProperty.Property)_property.enumValueIndex)
			{
				case GetButtonProperty.Property.DisabledColor:
                    OutputField(DataType.Color);
                    break;

                case GetButtonProperty.Property.HighlightedColor:
                    OutputField(DataType.Color);
                    break;
                
                case GetButtonProperty.Property.NormalColor:
                    OutputField(DataType.Color);
                    break;

                case GetButtonProperty.Property.PressedColor:
                    OutputField(DataType.Color);
                    break;

                case GetButtonProperty.Property.Animator: OutputField(typeof(Animator)); break;
                case GetButtonProperty.Property.AnimationTriggerDisabled: OutputField(DataType.String); break;
                case GetButtonProperty.Property.AnimationTriggerHighlighted: OutputField(DataType.String); break;
                case GetButtonProperty.Property.AnimationTriggerNormal: OutputField(DataType.String); break;
                case GetButtonProperty.Property.AnimationTriggerPressed: OutputField(DataType.String); break;
                case GetButtonProperty.Property.ColorMultiplier: OutputField(DataType.Float); break;
                case GetButtonProperty.Property.FadeDuration: OutputField(DataType.Float); break;
                case GetButtonProperty.Property.HighlightGraphic: OutputField(typeof(Image)); break;
                case GetButtonProperty.Property.Interactable: OutputField(DataType.Bool); break;
                case GetButtonProperty.Property.Mode: OutputField(typeof(UnityEngine.UI.Navigation.Mode)); break;
                case GetButtonProperty.Property.NavigationOnDown: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.NavigationOnLeft: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.NavigationOnRight: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.NavigationOnUp: OutputField(typeof(Selectable)); break;
                case GetButtonProperty.Property.HighlightSprite: OutputField(typeof(Sprite)); break;
                case GetButtonProperty.Property.DisabledSprite: OutputField(typeof(Sprite)); break;
                case GetButtonProperty.Property.PressedSprite: OutputField(typeof(Sprite)); break;
                case GetButtonProperty.Property.InteractableGraphic: OutputField(typeof(Graphic)); break;
                case GetButtonProperty.Property.TransitionType: OutputField(typeof(UnityEngine.UI.Selectable.Transition)); break;
            }
        }
    }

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

            switch ((GetCameraProperty.Property)_property.enumValueIndex)
            {
                case GetCameraProperty.Property.ActualRenderingPath:
                case GetCameraProperty.Property.RenderingPath:
                    OutputField(typeof(RenderingPath));
                    break;

                case GetCameraProperty.Property.Aspect:
                case GetCameraProperty.Property.Depth:
                case GetCameraProperty.Property.FarClipPlane:
                case GetCameraProperty.Property.FieldOfView:
                case GetCameraProperty.Property.NearClipPlane:
                case GetCameraProperty.Property.OrthographicSize:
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
                case GetCameraProperty.Property.Orthographic:
                case GetCameraProperty.Property.StereoEnabled:
                case GetCameraProperty.Property.UseOcclusionCulling:
                    OutputField(typeof(bool));
                    break;

                case GetCameraProperty.Property.LayerCullDistances:
                    break;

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

                case GetCameraProperty.Property.Velocity:
                    OutputField(typeof(Vector3));
                    break;
            }
        }
    }

    [CustomEditor(typeof(GetCanvasGroupProperty), true)]
    internal sealed class GetCanvasGroupPropertyEditor : FunctionEditor
    {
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
                case GetCanvasGroupProperty.Property.Alpha:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasGroupProperty.Property.BlocksRaycasts:
                case GetCanvasGroupProperty.Property.IgnoreParentGroups:
                case GetCanvasGroupProperty.Property.Interactable:
                    OutputField(DataType.Bool);
                    break;
            }
        }
    }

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
                case GetCanvasProperty.Property.AdditionalShaderChannels:
                    OutputField(DataType.Int);
                    break;

                case GetCanvasProperty.Property.PlaneDistance:
                case GetCanvasProperty.Property.ReferencePixelsPerUnit:
                case GetCanvasProperty.Property.ScaleFactor:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasProperty.Property.SortingOrder:
                    OutputField(DataType.Int);
                    break;

                case GetCanvasProperty.Property.PixelRect:
                    OutputField(typeof(Rect));
                    break;

                case GetCanvasProperty.Property.IsRootCanvas:
                case GetCanvasProperty.Property.OverridePixelPerfect:
                case GetCanvasProperty.Property.OverrideSorting:
                case GetCanvasProperty.Property.PixelPerfect:
                    OutputField(DataType.Bool);
                    break;

                case GetCanvasProperty.Property.RenderMode:
                    OutputField(typeof(RenderMode));
                    break;

                case GetCanvasProperty.Property.RenderOrder:
                    OutputField(DataType.Int);
                    break;

                case GetCanvasProperty.Property.SortingLayerName:
                    OutputField(typeof(string));
                    break;

                case GetCanvasProperty.Property.TargetDisplay:
                    OutputField(DataType.Int);
                    break;

                case GetCanvasProperty.Property.WorldCamera:
                    OutputField(typeof(Camera));
                    break;
            }
        }
    }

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

                case GetCanvasScalerProperty.Property.PhysicalUnitNumber:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasScalerProperty.Property.ReferenceResolution:
                    OutputField(typeof(Vector2));
                    break;

                case GetCanvasScalerProperty.Property.ReferencePixelsPerUnit:
                    OutputField(DataType.Float);
                    break;

                case GetCanvasScalerProperty.Property.ScreenMatchMode:
                    OutputField(typeof(CanvasScaler.ScreenMatchMode));
                    break;

                case GetCanvasScalerProperty.Property.Scale:
                    OutputField(typeof(CanvasScaler.ScaleMode));
                    break;
            }
        }
    }

	[CustomEditor(typeof(PelreLia.GetChild), true)]
	internal sealed class GetChildEditor : FunctionEditor
	{
		SerializedProperty _target;
		SerializedProperty _targetVar;
		SerializedProperty _childIndex;
		SerializedProperty _childIndexVar;
		


		protected override void OnActionGUI()
		{
			PropertyField("Of GameObject", _target, _targetVar, typeof(GameObject));
			PropertyField("Child Index", _childIndex, _childIndexVar);

			OutputField(typeof(GameObject));
		}
	}
}

using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace PelreLia
{
	[CustomEditor(typeof(GetDropdownProperty), true)]
	internal sealed class GetDropdownPropertyEditor : FunctionEditor
	{
		private static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetDropdownProperty.Property), true);

		private SerializedProperty _source;
		private SerializedProperty _sourceVar;
		private SerializedProperty _property;

		protected override void OnActionGUI()
		{
			PropertyField("Source", _source, _sourceVar, typeof(Slider));

			PropertyField("Property", _property, _properties);
			switch ((GetDropdownProperty.Property)_property.enumValueIndex)
			{
				case GetDropdownProperty.Property.AnimationTriggersDisabled: OutputField(DataType.String); break;
				case GetDropdownProperty.Property.AnimationTriggersHighlighted: OutputField(DataType.String); break;
				case GetDropdownProperty.Property.AnimationTriggersNormal: OutputField(DataType.String); break;
				case GetDropdownProperty.Property.AnimationTriggersPressed: OutputField(DataType.String); break;
				case GetDropdownProperty.Property.Animator: OutputField(typeof(Animator)); break;
				case GetDropdownProperty.Property.CaptionImage: OutputField(typeof(Image)); break;
				case GetDropdownProperty.Property.CaptionText: OutputField(typeof(Text)); break;
				case GetDropdownProperty.Property.ColorMultiplier: OutputField(DataType.Float); break;
				case GetDropdownProperty.Property.DisabledColor: OutputField(DataType.Color); break;
				case GetDropdownProperty.Property.FadeDuration: OutputField(DataType.Float); break;
				case GetDropdownProperty.Property.HighlightedColor: OutputField(DataType.Color); break;
				case GetDropdownProperty.Property.NormalColor: OutputField(DataType.Color); break;
				case GetDropdownProperty.Property.PressedColor: OutputField(DataType.Color); break;
				case GetDropdownProperty.Property.CurrentOptionImage: OutputField(typeof(Sprite)); break;
				case GetDropdownProperty.Property.CurrentOptionText: OutputField(DataType.String); break;
				case GetDropdownProperty.Property.Image: OutputField(typeof(Image)); break;
				case GetDropdownProperty.Property.Interactable: OutputField(DataType.Bool); break;
				case GetDropdownProperty.Property.ItemImage: OutputField(typeof(Image)); break;
				case GetDropdownProperty.Property.ItemText: OutputField(typeof(Text)); break;
				case GetDropdownProperty.Property.NavigationMode: OutputField(typeof(Navigation.Mode)); break;
				case GetDropdownProperty.Property.SelectOnDown: OutputField(typeof(Selectable)); break;
				case GetDropdownProperty.Property.SelectOnLeft: OutputField(typeof(Selectable)); break;
				case GetDropdownProperty.Property.SelectOnRight: OutputField(typeof(Selectable)); break;
				case GetDropdownProperty.Property.SelectOnUp: OutputField(typeof(Selectable)); break;
				case GetDropdownProperty.Property.DisabledSprite: OutputField(typeof(Sprite)); break;
				case GetDropdownProperty.Property.HighlightedSprite: OutputField(typeof(Sprite)); break;
				case GetDropdownProperty.Property.PressedSprite: OutputField(typeof(Sprite)); break;
				case GetDropdownProperty.Property.TargetGraphic: OutputField(typeof(Graphic)); break;
				case GetDropdownProperty.Property.Template: OutputField(typeof(RectTransform)); break;
				case GetDropdownProperty.Property.Transition: OutputField(typeof(Selectable.Transition)); break;
				case GetDropdownProperty.Property.Value: OutputField(DataType.Int); break;
			}
		}
	}
}

using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace PelreLia
{
	[CustomEditor(typeof(GetInputFieldProperty), true)]
	internal sealed class GetInputFieldPropertyEditor : FunctionEditor
	{
		private static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetInputFieldProperty.Property), true);

		private SerializedProperty _source;
		private SerializedProperty _sourceVar;
		private SerializedProperty _property;

		protected override void OnActionGUI()
		{
			PropertyField("Source", _source, _sourceVar, typeof(InputField));

			PropertyField("Property", _property, _properties);
			switch ((GetInputFieldProperty.Property)_property.enumValueIndex)
			{
				case GetInputFieldProperty.Property.AnimationTriggersDisabled: OutputField(DataType.String); break;
				case GetInputFieldProperty.Property.AnimationTriggersHighlighted: OutputField(DataType.String); break;
				case GetInputFieldProperty.Property.AnimationTriggersNormal: OutputField(DataType.String); break;
				case GetInputFieldProperty.Property.AnimationTriggersPressed: OutputField(DataType.String); break;
				case GetInputFieldProperty.Property.Animator: OutputField(typeof(Animator)); break;
				case GetInputFieldProperty.Property.AsteriskChar: OutputField(DataType.String); break;
				case GetInputFieldProperty.Property.CaretBlinkRate: OutputField(DataType.Float); break;
				case GetInputFieldProperty.Property.CaretPosition: OutputField(DataType.Int); break;
				case GetInputFieldProperty.Property.CharacterLimit: OutputField(DataType.Int); break;
				case GetInputFieldProperty.Property.CharacterValidation: OutputField(typeof(InputField.CharacterValidation)); break;
				case GetInputFieldProperty.Property.ColorMultiplier: OutputField(DataType.Float); break;
				case GetInputFieldProperty.Property.DisabledColor: OutputField(DataType.Color); break;
				case GetInputFieldProperty.Property.FadeDuration: OutputField(DataType.Float); break;
				case GetInputFieldProperty.Property.HighlightedColor: OutputField(DataType.Color); break;
				case GetInputFieldProperty.Property.NormalColor: OutputField(DataType.Color); break;
				case GetInputFieldProperty.Property.PressedColor: OutputField(DataType.Color); break;
				case GetInputFieldProperty.Property.ContentType: OutputField(typeof(InputField.ContentType)); break;
				case GetInputFieldProperty.Property.Image: OutputField(typeof(Image)); break;
				case GetInputFieldProperty.Property.InputType: OutputField(typeof(InputField.InputType)); break;
				case GetInputFieldProperty.Property.Interactable: OutputField(DataType.Bool); break;
				case GetInputFieldProperty.Property.IsFocused: OutputField(DataType.Bool); break;
				case GetInputFieldProperty.Property.KeyboardType: OutputField(typeof(TouchScreenKeyboardType)); break;
				case GetInputFieldProperty.Property.LineType: OutputField(typeof(InputField.LineType)); break;
				case GetInputFieldProperty.Property.MultiLine: OutputField(DataType.Bool); break;
				case GetInputFieldProperty.Property.NavigationMode: OutputField(typeof(Navigation.Mode)); break;
				case GetInputFieldProperty.Property.SelectOnDown: OutputField(typeof(Selectable)); break;
				case GetInputFieldProperty.Property.SelectOnLeft: OutputField(typeof(Selectable)); break;
				case GetInputFieldProperty.Property.SelectOnRight: OutputField(typeof(Selectable)); break;
				case GetInputFieldProperty.Property.SelectOnUp: OutputField(typeof(Selectable)); break;
				case GetInputFieldProperty.Property.Placeholder: OutputField(typeof(Graphic)); break;
				case GetInputFieldProperty.Property.SelectionAnchorPosition: OutputField(DataType.Int); break;
				case GetInputFieldProperty.Property.SelectionColor: OutputField(typeof(Color)); break;
				case GetInputFieldProperty.Property.SelectionFocusPosition: OutputField(DataType.Int); break;
				case GetInputFieldProperty.Property.ShouldHideMobileInput: OutputField(DataType.Bool); break;
				case GetInputFieldProperty.Property.DisabledSprite: OutputField(typeof(Sprite)); break;
				case GetInputFieldProperty.Property.HighlightedSprite: OutputField(typeof(Sprite)); break;
				case GetInputFieldProperty.Property.PressedSprite: OutputField(typeof(Sprite)); break;
				case GetInputFieldProperty.Property.TargetGraphic: OutputField(typeof(Graphic)); break;
				case GetInputFieldProperty.Property.Text: OutputField(typeof(string)); break;
				case GetInputFieldProperty.Property.TextComponent: OutputField(typeof(Text)); break;
				case GetInputFieldProperty.Property.Transition: OutputField(typeof(Selectable.Transition)); break;
				case GetInputFieldProperty.Property.WasCanceled: OutputField(DataType.Bool); break;
			}
		}
	}
}

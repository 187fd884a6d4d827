/*
 * Draws the inspector for a GetToggleProperty function: a Source field typed to Toggle, a dropdown
 * over the Property enum, then one output field whose type follows the chosen property. The
 * dropdown labels come from a static array built once from that enum. OnActionGUI reads the
 * selection back through _property.enumValueIndex to choose the type it passes to OutputField.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEditor;

namespace PelreLia
{
	/// <summary>
	/// The true argument makes Unity use this editor for subclasses of GetToggleProperty as well.
	/// </summary>
	[CustomEditor(typeof(GetToggleProperty), true)]
	class GetTogglePropertyEditor : FunctionEditor
	{
		SerializedProperty _source;
		SerializedProperty _sourceVar;
		SerializedProperty _property;
		/// <summary>
		/// Static, so the label array is built once for the type and shared by every open editor of
		/// it.
		/// </summary>
		static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetToggleProperty.Property), true);

		protected override void OnActionGUI()
		{
			PropertyField("Source", _source, _sourceVar, typeof(Toggle));
			PropertyField("Property", _property, _properties);

			// enumValueIndex is the position in the enum's declared member list, so this cast is
			// correct only while the Property members keep their default 0, 1, 2 values; an index
			// that matches no case draws no output field.
			switch ((GetToggleProperty.Property)_property.enumValueIndex)
			{
				case GetToggleProperty.Property.NormalColor: OutputField(DataType.Color); break;
				case GetToggleProperty.Property.HighlightedColor: OutputField(DataType.Color); break;
				case GetToggleProperty.Property.PressedColor: OutputField(DataType.Color); break;
				case GetToggleProperty.Property.DisabledColor: OutputField(DataType.Color); break;
				case GetToggleProperty.Property.Animator: OutputField(typeof(Animator)); break;
				case GetToggleProperty.Property.ColorMultiplier: OutputField(DataType.Float); break;
				case GetToggleProperty.Property.DisabledTrigger: OutputField(DataType.String); break;
				case GetToggleProperty.Property.FadeDuration: OutputField(DataType.Float); break;
				case GetToggleProperty.Property.HighlightedTrigger: OutputField(DataType.String); break;
				case GetToggleProperty.Property.NormalTrigger: OutputField(DataType.String); break;
				case GetToggleProperty.Property.PressedTrigger: OutputField(DataType.String); break;
				case GetToggleProperty.Property.Group: OutputField(typeof(ToggleGroup)); break;
				case GetToggleProperty.Property.Image: OutputField(typeof(Image)); break;
				case GetToggleProperty.Property.Interactable: OutputField(DataType.Boolean); break;
				case GetToggleProperty.Property.IsOn: OutputField(DataType.Boolean); break;
				// Enum-valued properties pass the enum type itself, here Navigation.Mode, rather
				// than a DataType member.
				case GetToggleProperty.Property.NavigationMode: OutputField(typeof(Navigation.Mode)); break;
				case GetToggleProperty.Property.SelectOnDown: OutputField(typeof(Selectable)); break;
				case GetToggleProperty.Property.SelectOnLeft: OutputField(typeof(Selectable)); break;
				case GetToggleProperty.Property.SelectOnRight: OutputField(typeof(Selectable)); break;
				case GetToggleProperty.Property.SelectOnUp: OutputField(typeof(Selectable)); break;
				case GetToggleProperty.Property.DisabledSprite: OutputField(typeof(Sprite)); break;
				case GetToggleProperty.Property.HighlightedSprite: OutputField(typeof(Sprite)); break;
				case GetToggleProperty.Property.PressedSprite: OutputField(typeof(Sprite)); break;
				case GetToggleProperty.Property.TargetGraphic: OutputField(typeof(Graphic)); break;
				case GetToggleProperty.Property.Transition: OutputField(typeof(Selectable.Transition)); break;
			}
		}
	}
}

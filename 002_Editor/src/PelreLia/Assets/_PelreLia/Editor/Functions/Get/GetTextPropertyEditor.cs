/*
 * Draws the inspector for a GetTextProperty function: a Source field typed to the UI Text
 * component, a dropdown over its Property enum, and an output field whose type follows the
 * selected member. Unlike the Toggle and TextMesh editors, the label array is built with false as
 * the second EnumUtils argument. Plain values are given as types such as typeof(float) rather than
 * DataType members.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEditor;

namespace PelreLia
{
	[CustomEditor(typeof(GetTextProperty), true)]
	class GetTextPropertyEditor : FunctionEditor
	{
		SerializedProperty _source;
		SerializedProperty _sourceVar;
		SerializedProperty _property;
		/// <summary>
		/// Static, so built once for this editor type and shared across its instances.
		/// </summary>
		static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetTextProperty.Property), false);

		protected override void OnActionGUI()
		{
			PropertyField("Source", _source, _sourceVar, typeof(Text));
			PropertyField("Property", _property, _properties);

			// The cast reads enumValueIndex, the position in the declared member list, as an enum
			// value, which matches only while members keep default sequential values; a value with
			// no case leaves the output field undrawn.
			switch ((GetTextProperty.Property)_property.enumValueIndex)
			{
				// Alignment is a TextAnchor here, not a TextAlignment as on TextMesh.
				case GetTextProperty.Property.Alignment: OutputField(typeof(TextAnchor)); break;
				case GetTextProperty.Property.Canvas: OutputField(typeof(Canvas)); break;
				case GetTextProperty.Property.CanvasRenderer: OutputField(typeof(CanvasRenderer)); break;
				case GetTextProperty.Property.Color: OutputField(typeof(Color)); break;
				case GetTextProperty.Property.DefaultMaterial: OutputField(typeof(Material)); break;
				case GetTextProperty.Property.Depth: OutputField(typeof(int)); break;
				// Layout metrics such as FlexibleHeight, MinWidth and PreferredWidth are floats,
				// while LayoutPriority and Depth are ints.
				case GetTextProperty.Property.FlexibleHeight: OutputField(typeof(float)); break;
				case GetTextProperty.Property.FlexibleWidth: OutputField(typeof(float)); break;
				case GetTextProperty.Property.Font: OutputField(typeof(Font)); break;
				case GetTextProperty.Property.FontSize: OutputField(typeof(int)); break;
				case GetTextProperty.Property.FontStyle: OutputField(typeof(FontStyle)); break;
				case GetTextProperty.Property.HorizontalOverflow: OutputField(typeof(HorizontalWrapMode)); break;
				case GetTextProperty.Property.LayoutPriority: OutputField(typeof(int)); break;
				case GetTextProperty.Property.LineSpacing: OutputField(typeof(float)); break;
				case GetTextProperty.Property.MainTexture: OutputField(typeof(Texture)); break;
				case GetTextProperty.Property.Maskable: OutputField(typeof(bool)); break;
				case GetTextProperty.Property.Material: OutputField(typeof(Material)); break;
				case GetTextProperty.Property.MaterialForRendering: OutputField(typeof(Material)); break;
				case GetTextProperty.Property.MinHeight: OutputField(typeof(float)); break;
				case GetTextProperty.Property.MinWidth: OutputField(typeof(float)); break;
				case GetTextProperty.Property.PixelsPerUnit: OutputField(typeof(float)); break;
				case GetTextProperty.Property.PreferredHeight: OutputField(typeof(float)); break;
				case GetTextProperty.Property.PreferredWidth: OutputField(typeof(float)); break;
				case GetTextProperty.Property.RectTransform: OutputField(typeof(RectTransform)); break;
				case GetTextProperty.Property.ResizeTextForBestFit: OutputField(typeof(bool)); break;
				case GetTextProperty.Property.ResizeTextMaxSize: OutputField(typeof(int)); break;
				case GetTextProperty.Property.ResizeTextMinSize: OutputField(typeof(int)); break;
				case GetTextProperty.Property.SupportRichText: OutputField(typeof(bool)); break;
				case GetTextProperty.Property.Text: OutputField(typeof(string)); break;
				case GetTextProperty.Property.VerticalOverflow: OutputField(typeof(VerticalWrapMode)); break;
			}
		}
	}
}

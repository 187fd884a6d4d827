/*
 * Draws the inspector for a GetTextMeshProperty function: a Source field typed to TextMesh, a
 * dropdown over its Property enum, and an output field typed by the chosen member.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	[CustomEditor(typeof(GetTextMeshProperty), true)]
	class GetTextMeshPropertyEditor : FunctionEditor
	{
		SerializedProperty _source;
		SerializedProperty _sourceVar;
		SerializedProperty _property;

		static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetTextMeshProperty.Property), true);

		protected override void OnActionGUI()
		{
			PropertyField("Source", _source, _sourceVar, typeof(TextMesh));
			PropertyField("Property", _property, _properties);

			// Reading enumValueIndex as the enum relies on default sequential member values; a
			// member with no case gets no output field.
			switch ((GetTextMeshProperty.Property)_property.enumValueIndex)
			{
				// Alignment yields TextAlignment while Anchor yields TextAnchor, so the two cases
				// need different types.
				case GetTextMeshProperty.Property.Alignment: OutputField(typeof(TextAlignment)); break;
				case GetTextMeshProperty.Property.Anchor: OutputField(typeof(TextAnchor)); break;
				case GetTextMeshProperty.Property.CharacterSize: OutputField(DataType.Float); break;
				case GetTextMeshProperty.Property.Color: OutputField(typeof(Color)); break;
				case GetTextMeshProperty.Property.Font: OutputField(typeof(Font)); break;
				case GetTextMeshProperty.Property.FontSize: OutputField(DataType.Integer); break;
				case GetTextMeshProperty.Property.FontStyle: OutputField(typeof(FontStyle)); break;
				case GetTextMeshProperty.Property.LineSpacing: OutputField(DataType.Float); break;
				case GetTextMeshProperty.Property.OffsetZ: OutputField(DataType.Float); break;
				case GetTextMeshProperty.Property.RichText: OutputField(DataType.Boolean); break;
				case GetTextMeshProperty.Property.TabSize: OutputField(DataType.Float); break;
				// Text passes typeof(string) where the other plain values pass DataType members.
				case GetTextMeshProperty.Property.Text: OutputField(typeof(string)); break;
			}
		}
	}
}

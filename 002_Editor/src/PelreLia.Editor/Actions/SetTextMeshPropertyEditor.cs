/*
 * Draws the inspector for a SetTextMeshProperty action: first the target TextMesh, then a choice
 * of which TextMesh property to set, then a single Value field whose backing property depends on
 * that choice. Every Value field is paired with the same _valueVar, so changing the chosen
 * property keeps any assigned variable while swapping the literal field shown beside it. Value
 * properties for properties not currently chosen are not cleared here and keep whatever was last
 * entered.
 */
using UnityEditor;
using UnityEditor.AnimatedValues;
using UnityEngine;

namespace PelreLia {
	[CustomEditor (typeof(SetTextMeshProperty), true)]
	sealed class SetTextMeshPropertyEditor : ActionEditor {

		private SerializedProperty _target;
		private SerializedProperty _targetVar;
		private SerializedProperty _property;
		private SerializedProperty _alignmentValue;
		private SerializedProperty _anchorValue;
		private SerializedProperty _characterSizeValue;
		private SerializedProperty _colorValue;
		private SerializedProperty _fontSizeValue;
		private SerializedProperty _fontStyleValue;
		private SerializedProperty _fontValue;
		private SerializedProperty _lineSpacingValue;
		private SerializedProperty _offsetZValue;
		private SerializedProperty _richTextValue;
		private SerializedProperty _tabSizeValue;
		private SerializedProperty _textValue;
		private SerializedProperty _valueVar;

		/// <summary>
		/// Built once, when the class is first used, and passed to the Property field as its list
		/// of labels.
		/// </summary>
		private static string[] _properties = EnumUtils.EnumToStringArray (typeof(SetTextMeshProperty.Property), true);


		
		protected override void OnActionGUI () {
			PropertyField ("Target", _target, _targetVar, typeof(TextMesh));
			PropertyField ("Property", _property, _properties);


			// The selected index is cast straight to the enum, which matches only while the enum
			// members keep values equal to their declaration positions (0, 1, 2, ...); a selection
			// with no case below draws no Value field.
			switch ((SetTextMeshProperty.Property)_property.enumValueIndex) {
			case SetTextMeshProperty.Property.Alignment:
				PropertyField ("Value", _alignmentValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.Anchor:
				PropertyField ("Value", _anchorValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.CharacterSize:
				PropertyField ("Value", _characterSizeValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.Color:
				PropertyField ("Value", _colorValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.Font:
				PropertyField ("Value", _fontValue, _valueVar, typeof(Font));
				break;
			case SetTextMeshProperty.Property.FontSize:
				PropertyField ("Value", _fontSizeValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.FontStyle:
				PropertyField ("Value", _fontStyleValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.LineSpacing:
				PropertyField ("Value", _lineSpacingValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.OffsetZ:
				PropertyField ("Value", _offsetZValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.RichText:
				PropertyField("Value", _richTextValue, _valueVar, ToggleType.Toggle);
				break;
			case SetTextMeshProperty.Property.TabSize:
				PropertyField ("Value", _tabSizeValue, _valueVar);
				break;
			case SetTextMeshProperty.Property.Text:
				PropertyField ("Value", _textValue, _valueVar);
				break;
			}
		}
	}
}

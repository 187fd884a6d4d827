/*
 * Draws the inspector for a SetTextProperty action on a UI Text target and registers how the
 * editor executes that action. On editor load Init hands OnExecute to _SetActionDelegate, and
 * OnExecute passes the action and its target to ExecuteWithUndo. OnActionGUI draws the target, a
 * property choice and one Value field picked by that choice, all sharing _valueVar; the Text case
 * also manages an optional format.
 */
using UnityEditor;
using UnityEditor.AnimatedValues;
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia {
	[CustomEditor (typeof(SetTextProperty), true)]
	sealed class SetTextPropertyEditor : ActionEditor {

		private SerializedProperty _target;
		private SerializedProperty _targetVar;
		private SerializedProperty _property;
		private SerializedProperty _alignmentValue;
		private SerializedProperty _colorValue;
		private SerializedProperty _fontSizeValue;
		private SerializedProperty _fontStyleValue;
		private SerializedProperty _fontValue;
		private SerializedProperty _format;
		private SerializedProperty _formatVar;
		private SerializedProperty _horizontalOverflowValue;
		private SerializedProperty _lineSpacingValue;
		private SerializedProperty _maskableValue;
		private SerializedProperty _materialValue;
		private SerializedProperty _resizeTextForBestFitValue;
		private SerializedProperty _resizeTextMaxSizeValue;
		private SerializedProperty _resizeTextMinSizeValue;
		private SerializedProperty _supportRichTextValue;
		private SerializedProperty _textValue;
		private SerializedProperty _verticalOverflowValue;
		private SerializedProperty _valueVar;

		private static string[] _properties = EnumUtils.EnumToStringArray (typeof(SetTextProperty.Property), false);


		/// <summary>
		/// InitializeOnLoadMethod runs this whenever the editor loads or recompiles scripts, so the
		/// delegate is in place before any SetTextProperty action is executed from the editor.
		/// </summary>
		[InitializeOnLoadMethod]
		static void Init () {
			_SetActionDelegate <SetTextProperty> (OnExecute);
		}


		static void OnExecute (Action action) {
			// The as-cast gives null for any other action type, so this delegate must only be
			// registered for SetTextProperty, as Init does.
			var target = (action as SetTextProperty).target;
			ExecuteWithUndo (action, target);
		}


		protected override void OnActionGUI () {
			PropertyField ("Target", _target, _targetVar, typeof(Text));
			PropertyField ("Property", _property, _properties);

			switch ((SetTextProperty.Property)_property.enumValueIndex) {
			case SetTextProperty.Property.Alignment:
				PropertyField ("Value", _alignmentValue, _valueVar);
				break;
			case SetTextProperty.Property.Color:
				PropertyField ("Value", _colorValue, _valueVar);
				break;
			case SetTextProperty.Property.Font:
				PropertyField ("Value", _fontValue, _valueVar, typeof(Font));
				break;
			case SetTextProperty.Property.FontSize:
				PropertyField ("Value", _fontSizeValue, _valueVar);
				break;
			case SetTextProperty.Property.FontStyle:
				PropertyField ("Value", _fontStyleValue, _valueVar);
				break;
			case SetTextProperty.Property.HorizontalOverflow:
				PropertyField ("Value", _horizontalOverflowValue, _valueVar);
				break;
			case SetTextProperty.Property.LineSpacing:
				PropertyField ("Value", _lineSpacingValue, _valueVar);
				break;
			case SetTextProperty.Property.Maskable:
				PropertyField ("Value", _maskableValue, _valueVar, ToggleType.Toggle);
				break;
			case SetTextProperty.Property.Material:
				PropertyField ("Value", _materialValue, _valueVar, typeof(Material));
				break;
			case SetTextProperty.Property.ResizeTextForBestFit:
				PropertyField ("Value", _resizeTextForBestFitValue, _valueVar, ToggleType.Toggle);
				break;
			case SetTextProperty.Property.ResizeTextMaxSize:
				PropertyField ("Value", _resizeTextMaxSizeValue, _valueVar);
				break;
			case SetTextProperty.Property.ResizeTextMinSize:
				PropertyField ("Value", _resizeTextMinSizeValue, _valueVar);
				break;
			case SetTextProperty.Property.SupportRichText:
				PropertyField ("Value", _supportRichTextValue, _valueVar, ToggleType.Toggle);
				break;
			case SetTextProperty.Property.Text:
				// The text-area flag is switched on only around this field so the text value can
				// span several lines; turning it back off keeps fields drawn later single-line.
				TextField.useTextArea = true;
				PropertyField ("Value", _textValue, _valueVar);
				TextField.useTextArea = false;
				// The Format field appears only when _valueVar holds a numeric variable; otherwise
				// both format inputs are reset on every redraw, so a format chosen earlier does
				// not linger after switching to a non-numeric variable.
				if (VariableUtils.IsNumericVariable (_valueVar)) {
					PropertyField ("Format", _format, _formatVar);
				} else {
					_format.stringValue = "";
					_formatVar.objectReferenceValue = null;
				}
				break;
			case SetTextProperty.Property.VerticalOverflow:
				PropertyField ("Value", _verticalOverflowValue, _valueVar);
				break;
			}
		}
	}
}

/*
 * Draws the inspector for a SetInputFieldProperty action and registers how the editor runs that
 * action. The inspector shows the input-field target and a popup of the action's properties. It
 * then uses the selected member to choose which one of many per-property serialized fields appears
 * as the Value row, and every Value row pairs that field with the same shared variable field. A
 * static initializer that runs on editor load passes OnExecute to _SetActionDelegate for this
 * action type, so running the action goes through ExecuteWithUndo with the action's target.
 */
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia {
	[CustomEditor (typeof (SetInputFieldProperty), true)]
	sealed class SetInputFieldPropertyEditor : PelreLia.ActionEditor {
		/// <summary>
		/// Built once, when the class is first used, and shared by every editor instance; it
		/// supplies the labels for the Property popup drawn in OnActionGUI.
		/// </summary>
		static string[] _properties = PelreLia.EnumUtils.EnumToStringArray (typeof (SetInputFieldProperty.Property), true);

		/// <summary>
		/// The InputField object reference and its variable alternative, drawn together as the
		/// Target row.
		/// </summary>
		SerializedProperty _target;
		SerializedProperty _targetVar;
		SerializedProperty _property;
		/// <summary>
		/// Each settable property has its own serialized field holding its own constant value, so
		/// changing the Property popup leaves values entered for other properties stored rather
		/// than overwriting one shared slot; only the field that matches the current selection is
		/// drawn.
		/// </summary>
		SerializedProperty _asteriskCharValue;
		SerializedProperty _caretBlinkRateValue;
		SerializedProperty _caretPositionValue;
		SerializedProperty _characterLimitValue;
		SerializedProperty _characterValidationValue;
		SerializedProperty _colorMultiplierValue;
		SerializedProperty _contentTypeValue;
		SerializedProperty _disabledColorValue;
		SerializedProperty _disabledSpriteValue;
		SerializedProperty _disabledTriggerValue;
		SerializedProperty _fadeDurationValue;
		SerializedProperty _highlightedColorValue;
		SerializedProperty _highlightedSpriteValue;
		SerializedProperty _highlightedTriggerValue;
		SerializedProperty _imageValue;
		SerializedProperty _inputTypeValue;
		SerializedProperty _interactableValue;
		SerializedProperty _keyboardTypeValue;
		SerializedProperty _lineTypeValue;
		SerializedProperty _navigationModeValue;
		SerializedProperty _normalColorValue;
		SerializedProperty _normalTriggerValue;
		SerializedProperty _placeholderValue;
		SerializedProperty _pressedColorValue;
		SerializedProperty _pressedSpriteValue;
		SerializedProperty _pressedTriggerValue;
		SerializedProperty _selectOnDownValue;
		SerializedProperty _selectOnLeftValue;
		SerializedProperty _selectOnRightValue;
		SerializedProperty _selectOnUpValue;
		SerializedProperty _selectionAnchorPositionValue;
		SerializedProperty _selectionColorValue;
		SerializedProperty _selectionFocusPositionValue;
		SerializedProperty _shouldHideMobileInputValue;
		SerializedProperty _targetGraphicValue;
		SerializedProperty _textComponentValue;
		SerializedProperty _textValue;
		SerializedProperty _transitionValue;
		/// <summary>
		/// Shared by every property case: whichever Value row is shown, its variable alternative is
		/// this same field, so a variable chosen for one property stays assigned after switching to
		/// another.
		/// </summary>
		SerializedProperty _valueVar;

		/// <summary>
		/// Draws Target and Property first, then the single Value row that the current property
		/// selects.
		/// </summary>
		protected override void OnActionGUI () {
			// The type argument names the object type the Target reference expects.
			PropertyField ("Target", _target, _targetVar, typeof (UnityEngine.UI.InputField));
			PropertyField ("Property", _property, _properties);

			// enumValueIndex is the member's position in the enum declaration, and the cast treats
			// that position as the member's value, so these cases match only while Property's
			// members keep values equal to their declaration order. An index that matches no case
			// draws no Value row at all.
			switch ((SetInputFieldProperty.Property)_property.enumValueIndex) {
				case SetInputFieldProperty.Property.DisabledTrigger:
					PropertyField ("Value", _disabledTriggerValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.HighlightedTrigger:
					PropertyField ("Value", _highlightedTriggerValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.NormalTrigger:
					PropertyField ("Value", _normalTriggerValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.PressedTrigger:
					PropertyField ("Value", _pressedTriggerValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.AsteriskChar:
					PropertyField ("Value", _asteriskCharValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.CaretBlinkRate:
					PropertyField ("Value", _caretBlinkRateValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.CaretPosition:
					PropertyField ("Value", _caretPositionValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.CharacterLimit:
					PropertyField ("Value", _characterLimitValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.CharacterValidation:
					PropertyField ("Value", _characterValidationValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.ColorMultiplier:
					PropertyField ("Value", _colorMultiplierValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.DisabledColor:
					PropertyField ("Value", _disabledColorValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.FadeDuration:
					PropertyField ("Value", _fadeDurationValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.HighlightedColor:
					PropertyField ("Value", _highlightedColorValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.NormalColor:
					PropertyField ("Value", _normalColorValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.PressedColor:
					PropertyField ("Value", _pressedColorValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.ContentType:
					PropertyField ("Value", _contentTypeValue, _valueVar);
					break;
				// Object-valued properties pass the object type their Value row expects: Image
				// here, Selectable for the four navigation targets, Graphic for Placeholder and
				// TargetGraphic, Sprite for the sprite-state entries, and Text for TextComponent.
				case SetInputFieldProperty.Property.Image:
					PropertyField ("Value", _imageValue, _valueVar, typeof (UnityEngine.UI.Image));
					break;
				case SetInputFieldProperty.Property.InputType:
					PropertyField ("Value", _inputTypeValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.Interactable:
					// Boolean properties pass ToggleType.Toggle; ShouldHideMobileInput below does
					// the same.
					PropertyField ("Value", _interactableValue, _valueVar, ToggleType.Toggle);
					break;
				case SetInputFieldProperty.Property.KeyboardType:
					PropertyField ("Value", _keyboardTypeValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.LineType:
					PropertyField ("Value", _lineTypeValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.Navigation_Mode:
					PropertyField ("Value", _navigationModeValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.Navigation_SelectOnDown:
					PropertyField ("Value", _selectOnDownValue, _valueVar, typeof (UnityEngine.UI.Selectable));
					break;
				case SetInputFieldProperty.Property.Navigation_SelectOnLeft:
					PropertyField ("Value", _selectOnLeftValue, _valueVar, typeof (UnityEngine.UI.Selectable));
					break;
				case SetInputFieldProperty.Property.Navigation_SelectOnRight:
					PropertyField ("Value", _selectOnRightValue, _valueVar, typeof (UnityEngine.UI.Selectable));
					break;
				case SetInputFieldProperty.Property.Navigation_SelectOnUp:
					PropertyField ("Value", _selectOnUpValue, _valueVar, typeof (UnityEngine.UI.Selectable));
					break;
				case SetInputFieldProperty.Property.Placeholder:
					PropertyField ("Value", _placeholderValue, _valueVar, typeof (UnityEngine.UI.Graphic));
					break;
				case SetInputFieldProperty.Property.SelectionAnchorPosition:
					PropertyField ("Value", _selectionAnchorPositionValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.SelectionColor:
					PropertyField ("Value", _selectionColorValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.SelectionFocusPosition:
					PropertyField ("Value", _selectionFocusPositionValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.ShouldHideMobileInput:
					PropertyField ("Value", _shouldHideMobileInputValue, _valueVar, ToggleType.Toggle);
					break;
				case SetInputFieldProperty.Property.SpriteState_DisabledSprite:
					PropertyField ("Value", _disabledSpriteValue, _valueVar, typeof (UnityEngine.Sprite));
					break;
				case SetInputFieldProperty.Property.SpriteState_HighlightedSprite:
					PropertyField ("Value", _highlightedSpriteValue, _valueVar, typeof (UnityEngine.Sprite));
					break;
				case SetInputFieldProperty.Property.SpriteState_PressedSprite:
					PropertyField ("Value", _pressedSpriteValue, _valueVar, typeof (UnityEngine.Sprite));
					break;
				case SetInputFieldProperty.Property.TargetGraphic:
					PropertyField ("Value", _targetGraphicValue, _valueVar, typeof (UnityEngine.UI.Graphic));
					break;
				case SetInputFieldProperty.Property.Text:
					PropertyField ("Value", _textValue, _valueVar);
					break;
				case SetInputFieldProperty.Property.TextComponent:
					PropertyField ("Value", _textComponentValue, _valueVar, typeof (UnityEngine.UI.Text));
					break;
				case SetInputFieldProperty.Property.Transition:
					PropertyField ("Value", _transitionValue, _valueVar);
					break;
			}
		}

		/// <summary>
		/// Unity calls methods marked InitializeOnLoadMethod when the editor loads and after each
		/// script reload, which resets static state, so the delegate is registered again every time
		/// assemblies reload.
		/// </summary>
		[InitializeOnLoadMethod]
		private static void Init () {
			_SetActionDelegate <SetInputFieldProperty> (OnExecute);
		}

		/// <summary>
		/// Reached through the delegate registered in Init; it reads the action's target InputField
		/// and passes it, together with the action, to ExecuteWithUndo.
		/// </summary>
		private static void OnExecute (Action action) {
			var element__target = (action as SetInputFieldProperty).target;
			ExecuteWithUndo (action, element__target);
		}
	}
}

/*
 * Draws the inspector for a SetToggleProperty action on a UI Toggle and registers how the editor
 * executes it. Init gives OnExecute to _SetActionDelegate on editor load, and OnExecute runs the
 * action through ExecuteWithUndo with its target. OnActionGUI draws the target, a property choice
 * and one Value field per choice, each with its own backing property but the same _valueVar.
 * Members named with a group prefix such as Colors_ or Navigation_ address one field within a
 * grouped setting and are listed as separate choices.
 */
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia {
	[CustomEditor (typeof(SetToggleProperty), true)]
	sealed class SetTogglePropertyEditor : ActionEditor {

		private SerializedProperty _target;
		private SerializedProperty _targetVar;
		private SerializedProperty _property;
		private SerializedProperty _colorMultiplierValue;
		private SerializedProperty _disabledColorValue;
		private SerializedProperty _disabledSpriteValue;
		private SerializedProperty _disabledTriggerValue;
		private SerializedProperty _fadeDurationValue;
		private SerializedProperty _groupValue;
		private SerializedProperty _highlightedColorValue;
		private SerializedProperty _highlightedSpriteValue;
		private SerializedProperty _highlightedTriggerValue;
		private SerializedProperty _imageValue;
		private SerializedProperty _interactableValue;
		private SerializedProperty _isOnValue;
		private SerializedProperty _navigationModeValue;
		private SerializedProperty _normalColorValue;
		private SerializedProperty _normalTriggerValue;
		private SerializedProperty _pressedColorValue;
		private SerializedProperty _pressedSpriteValue;
		private SerializedProperty _pressedTriggerValue;
		private SerializedProperty _selectOnDownValue;
		private SerializedProperty _selectOnLeftValue;
		private SerializedProperty _selectOnRightValue;
		private SerializedProperty _selectOnUpValue;
		private SerializedProperty _targetGraphicValue;
		private SerializedProperty _transitionValue;
		private SerializedProperty _valueVar;

		/// <summary>
		/// Labels for the Property choice, computed once from the enum's members.
		/// </summary>
		private static string[] _properties = EnumUtils.EnumToStringArray (typeof(SetToggleProperty.Property), true);


		[InitializeOnLoadMethod]
		static void Init () {
			// Runs on editor load through InitializeOnLoadMethod, so execution of
			// SetToggleProperty actions is routed to OnExecute even before this editor is created.
			_SetActionDelegate <SetToggleProperty> (OnExecute);
		}


		static void OnExecute (Action action) {
			// Reading target assumes the action is a SetToggleProperty; any other type makes the
			// as-cast null.
			var target = (action as SetToggleProperty).target;
			ExecuteWithUndo (action, target);
		}
		

		protected override void OnActionGUI () {
			PropertyField ("Target", _target, _targetVar, typeof(Toggle));

			PropertyField ("Property", _property, _properties);


			// The index-to-enum cast relies on enum values matching declaration order; an
			// unmatched member shows no Value field.
			switch ((SetToggleProperty.Property)_property.enumValueIndex) {
			// The four trigger entries take plain values with no object type, unlike the sprite
			// and navigation entries further down.
			case SetToggleProperty.Property.AnimationTriggers_DisabledTrigger:
				PropertyField ("Value", _disabledTriggerValue, _valueVar);
				break;
			case SetToggleProperty.Property.AnimationTriggers_HighlightedTrigger:
				PropertyField ("Value", _highlightedTriggerValue, _valueVar);
				break;
			case SetToggleProperty.Property.AnimationTriggers_NormalTrigger:
				PropertyField ("Value", _normalTriggerValue, _valueVar);
				break;
			case SetToggleProperty.Property.AnimationTriggers_PressedTrigger:
				PropertyField ("Value", _pressedTriggerValue, _valueVar);
				break;
			case SetToggleProperty.Property.Colors_ColorMultiplier:
				PropertyField ("Value", _colorMultiplierValue, _valueVar);
				break;
			case SetToggleProperty.Property.Colors_DisabledColor:
				PropertyField ("Value", _disabledColorValue, _valueVar);
				break;
			case SetToggleProperty.Property.Colors_FadeDuration:
				PropertyField ("Value", _fadeDurationValue, _valueVar);
				break;
			case SetToggleProperty.Property.Colors_HighlightedColor:
				PropertyField ("Value", _highlightedColorValue, _valueVar);
				break;
			case SetToggleProperty.Property.Colors_NormalColor:
				PropertyField ("Value", _normalColorValue, _valueVar);
				break;
			case SetToggleProperty.Property.Colors_PressedColor:
				PropertyField ("Value", _pressedColorValue, _valueVar);
				break;
			// Object values are constrained by type: ToggleGroup for the group and Image for the
			// image, so the picker offers only matching objects.
			case SetToggleProperty.Property.Group:
				PropertyField ("Value", _groupValue, _valueVar, typeof(ToggleGroup));
				break;
			case SetToggleProperty.Property.Image:
				PropertyField ("Value", _imageValue, _valueVar, typeof(Image));
				break;
			case SetToggleProperty.Property.Interactable:
				PropertyField ("Value", _interactableValue, _valueVar, ToggleType.Toggle);
				break;
			case SetToggleProperty.Property.IsOn:
				PropertyField ("Value", _isOnValue, _valueVar, ToggleType.Toggle);
				break;
			// Navigation_Mode takes a plain value, while the four SelectOn entries below each
			// expect a Selectable.
			case SetToggleProperty.Property.Navigation_Mode:
				PropertyField ("Value", _navigationModeValue, _valueVar);
				break;
			case SetToggleProperty.Property.Navigation_SelectOnDown:
				PropertyField ("Value", _selectOnDownValue, _valueVar, typeof(Selectable));
				break;
			case SetToggleProperty.Property.Navigation_SelectOnLeft:
				PropertyField ("Value", _selectOnLeftValue, _valueVar, typeof(Selectable));
				break;
			case SetToggleProperty.Property.Navigation_SelectOnRight:
				PropertyField ("Value", _selectOnRightValue, _valueVar, typeof(Selectable));
				break;
			case SetToggleProperty.Property.Navigation_SelectOnUp:
				PropertyField ("Value", _selectOnUpValue, _valueVar, typeof(Selectable));
				break;
			// Only disabled, highlighted and pressed sprites are offered, each restricted to
			// Sprite assets.
			case SetToggleProperty.Property.SpriteState_DisabledSprite:
				PropertyField ("Value", _disabledSpriteValue, _valueVar, typeof(Sprite));
				break;
			case SetToggleProperty.Property.SpriteState_HighlightedSprite:
				PropertyField ("Value", _highlightedSpriteValue, _valueVar, typeof(Sprite));
				break;
			case SetToggleProperty.Property.SpriteState_PressedSprite:
				PropertyField ("Value", _pressedSpriteValue, _valueVar, typeof(Sprite));
				break;
			// TargetGraphic accepts any Graphic, so an Image or Text component can be chosen.
			case SetToggleProperty.Property.TargetGraphic:
				PropertyField ("Value", _targetGraphicValue, _valueVar, typeof(Graphic));
				break;
			// Transition takes a plain value with no object type restriction.
			case SetToggleProperty.Property.Transition:
				PropertyField ("Value", _transitionValue, _valueVar);
				break;
			}
		}
	}
}

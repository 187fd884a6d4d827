/*
 * Writes one chosen setting of a UI Scrollbar each time the action runs. The inspector picks a
 * Property member and fills the matching serialized value field. OnExecute resolves the scrollbar
 * through the target property, switches on _property and assigns only that one setting. Each value
 * is read through _valueVar, with the matching serialized field passed along. Settings that live
 * in struct groups (colors, navigation, sprite state) are read whole from the scrollbar, changed
 * in one member and written back, while the rest are set directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
	/// <summary>
	/// <para>Modifies the value a property of the specified Scrollbar component.</para>
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Modifies the value of a property of the specified Scrollbar component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Scrollbar especificado.")]
	public sealed class SetScrollbarProperty : Action
	{
		/// <summary>
		/// Selects the single setting OnExecute writes; a name with an underscore pairs a group
		/// with one member inside it, so Colors_FadeDuration changes only fadeDuration of the
		/// ColorBlock. Unity saves _property as the member's integer value, so inserting or
		/// reordering members changes what already saved actions select.
		/// </summary>
		public enum Property
		{
			AnimationTriggers_DisabledTrigger,
			AnimationTriggers_HighlightedTrigger,
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			Colors_ColorMultiplier,
			Colors_DisabledColor,
			Colors_FadeDuration,
			Colors_HighlightedColor,
			Colors_NormalColor,
			Colors_PressedColor,
			Direction,
			HandleRect,
			Image,
			Interactable,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			NumberOfSteps,
			Size,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic,
			Transition,
			Value,
		}

		[SerializeField] private Scrollbar _target;
		[SerializeField] private Variable _targetVar;

		[SerializeField] private Property _property;

		/// <summary>
		/// One value field per Property member; only the field matching _property is read on a
		/// given run, and the others keep whatever the inspector holds.
		/// </summary>
		[SerializeField] private string		_disabledTriggerValue;
		[SerializeField] private string		_highlightedTriggerValue;
		[SerializeField] private string		_normalTriggerValue;
		[SerializeField] private string		_pressedTriggerValue;
		[SerializeField] private float		_colorMultiplierValue;
		[SerializeField] private Color		_disabledColorValue;
		[SerializeField] private float		_fadeDurationValue;
		[SerializeField] private Color		_highlightedColorValue;
		[SerializeField] private Color		_normalColorValue;
		[SerializeField] private Color		_pressedColorValue;

		/// <summary>
		/// Private and without SerializeField, so Unity does not save it; it is only scratch space.
		/// ColorBlock is a struct, so target.colors hands back a copy and an edit takes effect only
		/// once that copy is assigned back.
		/// </summary>
		private ColorBlock					colors;

		[SerializeField] private Scrollbar.Direction	_directionValue;
		[SerializeField] private RectTransform		_handleRectValue;
		[SerializeField] private Image				_imageValue;
		[SerializeField] private bool				_interactableValue;
		[SerializeField] private Navigation.Mode	_navigationModeValue;
		[SerializeField] private Selectable			_selectOnDownValue;
		[SerializeField] private Selectable			_selectOnLeftValue;
		[SerializeField] private Selectable			_selectOnRightValue;
		[SerializeField] private Selectable			_selectOnUpValue;
		
		/// <summary>
		/// Same copy, change and assign-back role for the Navigation struct in the Navigation_
		/// cases.
		/// </summary>
		private Navigation							navigation;
	
		[SerializeField] private int				_numberOfStepsValue;
		[SerializeField] private float				_sizeValue;
		
		[SerializeField] private Sprite				_disabledSpriteValue;
		[SerializeField] private Sprite				_highlightedSpriteValue;
		[SerializeField] private Sprite				_pressedSpriteValue;
		
		/// <summary>
		/// Same role for the SpriteState struct in the SpriteState_ cases.
		/// </summary>
		private SpriteState							spriteState;
	
		[SerializeField] private Graphic			_targetGraphicValue;
		[SerializeField] private Selectable.Transition	_transitionValue;
		[SerializeField] private float				_valueValue;
		/// <summary>
		/// Read by every case: whichever Property is chosen, its value comes through this Variable,
		/// with the matching serialized field passed in.
		/// </summary>
		[SerializeField] private Variable			_valueVar;

		/// <summary>
		/// Resolves the scrollbar through _targetVar, with _target passed in; the result may be
		/// null, which OnExecute checks before writing anything.
		/// </summary>
		public Scrollbar target { get { return _targetVar.GetComponent<Scrollbar>(_target); } }

		protected override void OnReset()
		{
			// Defaults the target to a Scrollbar on this same GameObject; GetComponent gives null
			// when there is none.
			_target = gameObject.GetComponent<Scrollbar>();
		}

		protected override void OnExecute()
		{
			var target = this.target;
			if(target == null) return;

			switch(_property)
			{
			// AnimationTriggers is a class, so the trigger names are set on the instance the
			// scrollbar returns, with no write-back step.
			case Property.AnimationTriggers_DisabledTrigger:	target.animationTriggers.disabledTrigger =
																_valueVar.GetValue(_disabledTriggerValue, null)									;	break;
			case Property.AnimationTriggers_HighlightedTrigger:	target.animationTriggers.highlightedTrigger =
																_valueVar.GetValue(_highlightedTriggerValue, null)									;	break;
			case Property.AnimationTriggers_NormalTrigger:		target.animationTriggers.normalTrigger =
																_valueVar.GetValue(_normalTriggerValue, null)										;	break;
			case Property.AnimationTriggers_PressedTrigger:		target.animationTriggers.pressedTrigger =
																_valueVar.GetValue(_pressedTriggerValue, null)										;	break;
			// Copy out, change one member, assign the whole block back. For example, with
			// Colors_FadeDuration and a value of 0.25, every color stays as it was and only
			// fadeDuration becomes 0.25.
			case Property.Colors_ColorMultiplier:				colors = new ColorBlock(); colors = target.colors;
																colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue)					; 	target.colors = colors;	break;
			case Property.Colors_DisabledColor:					colors = new ColorBlock(); colors = target.colors;
																colors.disabledColor = _valueVar.GetValue(_disabledColorValue)						;	target.colors = colors;	break;
			case Property.Colors_FadeDuration:					colors = new ColorBlock(); colors = target.colors;
																colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue)						;	target.colors = colors;	break;
			case Property.Colors_HighlightedColor:				colors = new ColorBlock(); colors = target.colors;
																colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue)				;	target.colors = colors;	break;
			case Property.Colors_NormalColor:					colors = new ColorBlock(); colors = target.colors;
																colors.normalColor = _valueVar.GetValue(_normalColorValue)							;	target.colors = colors;	break;
			case Property.Colors_PressedColor:					colors = new ColorBlock(); colors = target.colors;
																colors.pressedColor = _valueVar.GetValue(_pressedColorValue)						;	target.colors = colors;	break;
			// Enum settings are boxed to Enum for the shared GetValue call and cast back to their
			// own enum type on return.
			case Property.Direction:							target.direction =
																(Scrollbar.Direction) _valueVar.GetValue((Enum) _directionValue)					;	break;
			// Object settings go through _valueVar.GetComponent with the component type the
			// scrollbar member needs.
			case Property.HandleRect:							target.handleRect =
																_valueVar.GetComponent<RectTransform>(_handleRectValue)							;	break;
			case Property.Image:								target.image =
																_valueVar.GetComponent<Image>(_imageValue)											;	break;
			case Property.Interactable:							target.interactable =
																_valueVar.GetValue(_interactableValue)												;	break;
			// Unity follows the selectOn links set by the next four cases only when this mode is
			// Explicit.
			case Property.Navigation_Mode:						navigation = new Navigation(); navigation = target.navigation;
																navigation.mode = (Navigation.Mode) _valueVar.GetValue((Enum) _navigationModeValue)	;	target.navigation = navigation;						break;
			case Property.Navigation_SelectOnDown:				navigation = new Navigation(); navigation = target.navigation;
																// The as cast gives null whenever the result is not
																// a Selectable, which clears that navigation link
																// instead of failing.
																navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable		;	target.navigation = navigation;						break;
			case Property.Navigation_SelectOnLeft:				navigation = new Navigation(); navigation = target.navigation;
																navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable		;	target.navigation = navigation;						break;
			case Property.Navigation_SelectOnRight:				navigation = new Navigation(); navigation = target.navigation;
																navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable	;	target.navigation = navigation;						break;
			case Property.Navigation_SelectOnUp:				navigation = new Navigation(); navigation = target.navigation;
																navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable			;	target.navigation = navigation;						break;
			case Property.NumberOfSteps:						target.numberOfSteps =
																_valueVar.GetValue(_numberOfStepsValue)												;	break;
			case Property.Size:									target.size =
																_valueVar.GetValue(_sizeValue)														;	break;
			case Property.SpriteState_DisabledSprite:			spriteState = new SpriteState(); spriteState = target.spriteState;
																// The same as-cast rule applies here: a result that
																// is not a Sprite empties that sprite slot.
																spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite		;	target.spriteState = spriteState;						break;
			case Property.SpriteState_HighlightedSprite:		spriteState = new SpriteState(); spriteState = target.spriteState;
																spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;	target.spriteState = spriteState;						break;
			case Property.SpriteState_PressedSprite:			spriteState = new SpriteState(); spriteState = target.spriteState;
																spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite		;	target.spriteState = spriteState;						break;
			case Property.TargetGraphic:						target.targetGraphic =
																_valueVar.GetComponent<Graphic>(_targetGraphicValue)								;	break;
			case Property.Transition:							target.transition =
																(Selectable.Transition) _valueVar.GetValue((Enum) _transitionValue)				;	break;
			case Property.Value:								target.value =
																_valueVar.GetValue(_valueValue)														;	break;
			}
		}
	}
}

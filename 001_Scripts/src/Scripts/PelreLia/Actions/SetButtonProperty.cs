/*
 * Changes one setting of a uGUI Button when the action executes. The button comes from the target
 * property, which resolves it through _targetVar with the serialized _target, and a null result
 * ends execution. A switch on _property then writes a single setting from the value field of
 * matching type via _valueVar. Settings that live inside the ColorBlock, Navigation and
 * SpriteState structs are read into the scratch fields colors, navigation and spriteState,
 * changed, and assigned back. Animation trigger names are set directly on obj.animationTriggers.
 * OnReset seeds _target from the action's own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Modifies the value of a property of the specified Button component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Button especificado.")]
    public sealed class SetButtonProperty : Action
    {
        /// <summary>
        /// An underscore name groups a setting under the Button member that owns it; for example,
        /// Colors_PressedColor edits colors.pressedColor. Unity serializes the choice by position,
        /// so reordering entries changes what saved actions edit.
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
            Image,
            Interactable,
            Navigation_Mode,
            Navigation_SelectOnDown,
            Navigation_SelectOnLeft,
            Navigation_SelectOnRight,
            Navigation_SelectOnUp,
            SpriteState_DisabledSprite,
            SpriteState_HighlightedSprite,
            SpriteState_PressedSprite,
            TargetGraphic,
            Transition
        }

        [SerializeField] private Button _target;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Variable _valueVar;

        /// <summary>
        /// Value fields, one per Property entry, each typed like the Button setting it feeds. Only
        /// the field matching _property is read on each execution.
        /// </summary>
        [SerializeField] private string _disabledTriggerValue;
        [SerializeField] private string _highlightedTriggerValue;
        [SerializeField] private string _normalTriggerValue;
        [SerializeField] private string _pressedTriggerValue;
        [SerializeField] private float _colorMultiplierValue;
        [SerializeField] private Color _disabledColorValue;
        [SerializeField] private float _fadeDurationValue;
        [SerializeField] private Color _highlightedColorValue;
        [SerializeField] private Color _normalColorValue;
        [SerializeField] private Color _pressedColorValue;
        [SerializeField] private Image _imageValue;
        [SerializeField] private bool _interactableValue;
        [SerializeField] private Navigation.Mode _navigationModeValue;
        [SerializeField] private Selectable _selectOnDownValue;
        [SerializeField] private Selectable _selectOnLeftValue;
        [SerializeField] private Selectable _selectOnRightValue;
        [SerializeField] private Selectable _selectOnUpValue;
        [SerializeField] private Sprite _disabledSpriteValue;
        [SerializeField] private Sprite _highlightedSpriteValue;
        [SerializeField] private Sprite _pressedSpriteValue;
        [SerializeField] private Graphic _targetGraphicValue;
        [SerializeField] private Selectable.Transition _transitionValue;

		/// <summary>
		/// Scratch copies of the Button's struct-valued settings, kept as fields and reused across
		/// executions. Every case reloads its copy from the button before changing it, so content
		/// left from an earlier execution is never used.
		/// </summary>
		ColorBlock colors;
		Navigation navigation;
		SpriteState spriteState;

        /// <summary>
        /// Resolves the Button anew on every read by handing _target to _targetVar. OnExecute reads
        /// it once and keeps the result in obj.
        /// </summary>
        public Button target { get { return _targetVar.GetComponent<Button>(_target); } }

        /// <summary>
        /// Points _target at a Button on this action's own GameObject, or null when there is none.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Button>();
        }

        protected override void OnExecute()
        {
            Button obj = target;
            if (obj == null) return;

            switch (_property)
            {
                // AnimationTriggers is a class, so the trigger names are written on the button's
                // own instance and no assign-back is needed.
                case Property.AnimationTriggers_DisabledTrigger: obj.animationTriggers.disabledTrigger = _valueVar.GetValue(_disabledTriggerValue); break;
                case Property.AnimationTriggers_HighlightedTrigger: obj.animationTriggers.highlightedTrigger = _valueVar.GetValue(_highlightedTriggerValue); break;
                case Property.AnimationTriggers_NormalTrigger: obj.animationTriggers.normalTrigger = _valueVar.GetValue(_normalTriggerValue); break;
                case Property.AnimationTriggers_PressedTrigger: obj.animationTriggers.pressedTrigger = _valueVar.GetValue(_pressedTriggerValue); break;
                // ColorBlock is a struct and obj.colors returns a copy. The copy is loaded, one
                // member is changed, and the whole block is assigned back; without that final
                // assignment the button would keep its old colors.
                case Property.Colors_ColorMultiplier:
					colors = new ColorBlock();
					colors = obj.colors;
					colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue);
					obj.colors = colors;
					break;
                case Property.Colors_DisabledColor:
					colors = new ColorBlock();
					colors = obj.colors;
					colors.disabledColor = _valueVar.GetValue(_disabledColorValue);
					obj.colors = colors;
					break;
                // fadeDuration is the cross-fade time in seconds used by the color tint
                // transition.
                case Property.Colors_FadeDuration:
					colors = new ColorBlock();
					colors = obj.colors;
					colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue);
					obj.colors = colors;
					break;
                case Property.Colors_HighlightedColor:
					colors = new ColorBlock();
					colors = obj.colors;
					colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue);
					obj.colors = colors;
					break;
                case Property.Colors_NormalColor:
					colors = new ColorBlock();
					colors = obj.colors;
					colors.normalColor = _valueVar.GetValue(_normalColorValue);
					obj.colors = colors;
					break;
                case Property.Colors_PressedColor:
					colors = new ColorBlock();
					colors = obj.colors;
					colors.pressedColor = _valueVar.GetValue(_pressedColorValue);
					obj.colors = colors;
					break;
                // Image and TargetGraphic resolve components through _valueVar.GetComponent rather
                // than GetValue, receiving the serialized reference the same way the target does.
                case Property.Image: obj.image = _valueVar.GetComponent<Image>(_imageValue); break;
                case Property.Interactable: obj.interactable = _valueVar.GetValue(_interactableValue); break;
                // Navigation is also a struct, so it goes through the same load, change and
                // assign-back steps as colors.
                case Property.Navigation_Mode:
					navigation = new Navigation();
					navigation = obj.navigation;
					// The mode enum is boxed to System.Enum for that GetValue overload and cast
					// back to Navigation.Mode.
					navigation.mode = (Navigation.Mode)_valueVar.GetValue((System.Enum)_navigationModeValue);
					obj.navigation = navigation;
					break;
                case Property.Navigation_SelectOnDown:
					navigation = new Navigation();
					navigation = obj.navigation;
					// The as-cast turns a value of another type into null, which clears that
					// navigation link rather than throwing. The Sprite casts below behave the same
					// way.
					navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable;
					obj.navigation = navigation;
					break;
                case Property.Navigation_SelectOnLeft:
					navigation = new Navigation();
					navigation = obj.navigation;
					navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable;
					obj.navigation = navigation;
					break;
                case Property.Navigation_SelectOnRight:
					navigation = new Navigation();
					navigation = obj.navigation;
					navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable;
					obj.navigation = navigation;
					break;
                case Property.Navigation_SelectOnUp:
					navigation = new Navigation();
					navigation = obj.navigation;
					navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable;
					obj.navigation = navigation;
					break;
                // SpriteState is a struct as well, so the sprite swap settings are copied, changed
                // and written back as a whole.
                case Property.SpriteState_DisabledSprite:
					spriteState = new SpriteState();
					spriteState = obj.spriteState;
					spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite;
					obj.spriteState = spriteState;
					break;
                case Property.SpriteState_HighlightedSprite:
					spriteState = new SpriteState();
					spriteState = obj.spriteState;
					spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;
					obj.spriteState = spriteState;
					break;
                case Property.SpriteState_PressedSprite:
					spriteState = new SpriteState();
					spriteState = obj.spriteState;
					spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite;
					obj.spriteState = spriteState;
					break;
                case Property.TargetGraphic: obj.targetGraphic = _valueVar.GetComponent<Graphic>(_targetGraphicValue); break;
                // Transition selects how the button reacts visually (color tint, sprite swap or
                // animation), and it decides which of the settings above take effect. Like the
                // other enums, it travels as System.Enum and is cast back.
                case Property.Transition: obj.transition = (Selectable.Transition)_valueVar.GetValue((System.Enum)_transitionValue); break;
            }
        }
    }
}

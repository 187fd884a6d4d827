/*
 * Writes one chosen member of a Unity UI Slider each time the action executes. The inspector holds
 * either a Slider or a Variable for the target, a Property selector, one typed value field per
 * property, and a single `_valueVar` shared by all properties. OnExecute resolves the slider once,
 * stops if none is found, then switches on `_property` and writes only the matching member. Each
 * value comes from passing `_valueVar` and that property's own field to VariableExt. Struct-valued
 * groups (colors, navigation, sprite state) are copied into a scratch field, edited, and assigned
 * back to the slider.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
    /// <summary>
    /// The empty AddComponentMenu path keeps this action out of Unity's Add Component menu; the two
    /// Help attributes carry the English and Spanish descriptions.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Modifies the value of a property of the specified Slider component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Slider especificado.")]
    public sealed class SetSliderProperty : Action
    {
        /// <summary>
        /// Recomputed on every read from both `_targetVar` and the directly assigned `_target`
        /// through VariableExt.GetComponent. OnExecute reads it once into a local, so every write
        /// in one run goes to the same slider.
        /// </summary>
        public Slider target { get { return VariableExt.GetComponent<Slider>(this._targetVar, this._target); } }
    
        #region Inspector

        /// <summary>
        /// Selects the one Slider member that OnExecute writes; each entry matches one case in the
        /// switch and one serialized value field. Unity stores enum fields as their integer value,
        /// so inserting or reordering entries changes which property already saved actions select.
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
            FillRect,
            HandleRect,
            Image,
            Interactable,
            MaxValue,
            MinValue,
            Navigation_Mode,
            Navigation_SelectOnDown,
            Navigation_SelectOnLeft,
            Navigation_SelectOnRight,
            Navigation_SelectOnUp,
            NormalizedValue,
            SpriteState_DisabledSprite,
            SpriteState_HighlightedSprite,
            SpriteState_PressedSprite,
            TargetGraphic,
            Transition,
            Value,
            WholeNumbers,
        }
    
        /// <summary>
        /// Slider assigned in the inspector; OnReset fills it from the Slider on the same
        /// GameObject, if there is one.
        /// </summary>
        [SerializeField]
        private Slider _target;

        [SerializeField]
        private Variable _targetVar;

        /// <summary>
        /// Chooses the single switch case that runs in OnExecute; the other value fields are
        /// ignored for that run.
        /// </summary>
        [SerializeField]
        private SetSliderProperty.Property _property;

        /// <summary>
        /// The four trigger strings are written straight into the slider's AnimationTriggers
        /// object, one per matching Property entry.
        /// </summary>
        [SerializeField]
        private string _disabledTriggerValue;

        [SerializeField]
        private string _highlightedTriggerValue;

        [SerializeField]
        private string _normalTriggerValue;

        [SerializeField]
        private string _pressedTriggerValue;

        /// <summary>
        /// Pairs with Colors_ColorMultiplier and is written into the copied ColorBlock, not onto
        /// the slider directly.
        /// </summary>
        [SerializeField]
        private float _colorMultiplierValue;

        [SerializeField]
        private Color _disabledColorValue;

        [SerializeField]
        private float _fadeDurationValue;

        [SerializeField]
        private Color _highlightedColorValue;

        [SerializeField]
        private Color _normalColorValue;

        [SerializeField]
        private Color _pressedColorValue;

        /// <summary>
        /// Not serialized: working copy of the slider's ColorBlock. ColorBlock is a struct, so its
        /// fields must be changed on a copy and the whole block assigned back through `colors`.
        /// </summary>
        private ColorBlock colors;

        [SerializeField]
        private Slider.Direction _directionValue;

        [SerializeField]
        private RectTransform _fillRectValue;

        [SerializeField]
        private RectTransform _handleRectValue;

        [SerializeField]
        private Image _imageValue;

        [SerializeField]
        private bool _interactableValue;

        /// <summary>
        /// Starts at 1 so a fresh action matches the Slider's default range of 0 to 1.
        /// </summary>
        [SerializeField]
        private float _maxValueValue = 1f;

        [SerializeField]
        private float _minValueValue;

        [SerializeField]
        private UnityEngine.UI.Navigation.Mode _navigationModeValue;

        [SerializeField]
        private Selectable _selectOnDownValue;

        [SerializeField]
        private Selectable _selectOnLeftValue;

        [SerializeField]
        private Selectable _selectOnRightValue;

        [SerializeField]
        private Selectable _selectOnUpValue;

        /// <summary>
        /// Not serialized: working copy of the Navigation struct, used in the same copy, edit and
        /// assign pattern as `colors`.
        /// </summary>
        private UnityEngine.UI.Navigation navigation;

        [SerializeField]
        private float _normalizedValueValue;

        [SerializeField]
        private Sprite _disabledSpriteValue;

        [SerializeField]
        private Sprite _highlightedSpriteValue;

        [SerializeField]
        private Sprite _pressedSpriteValue;

        /// <summary>
        /// Not serialized: working copy of the SpriteState struct for the three SpriteState_ cases.
        /// </summary>
        private SpriteState spriteState;

        [SerializeField]
        private Graphic _targetGraphicValue;

        [SerializeField]
        private Selectable.Transition _transitionValue;

        /// <summary>
        /// Defaults to 1, the top of the Slider's default range.
        /// </summary>
        [SerializeField]
        private float _valueValue = 1f;

        [SerializeField]
        private bool _wholeNumbersValue;

        /// <summary>
        /// Shared by every case: whichever property is selected, this Variable is the first
        /// argument to VariableExt alongside that property's own typed field.
        /// </summary>
        [SerializeField]
        private Variable _valueVar;
        #endregion

        /// <summary>
        /// Fills `_target` from the same GameObject. Unity's GetComponent gives null when no Slider
        /// is present, and OnExecute then exits early.
        /// </summary>
        protected override void OnReset()
        {
            this._target = this.gameObject.GetComponent<Slider>();
        }

        /// <summary>
        /// Resolves the slider, then writes only the member named by `_property`. Writes go through
        /// the Slider's public setters, so any clamping or rounding those setters apply also
        /// happens here.
        /// </summary>
        protected override void OnExecute()
        {
            Slider target = this.target;
            // Unity's overloaded null check also treats a destroyed Slider as missing, so a stale
            // reference makes the action do nothing.
            if (target == null)
            {
                return;
            }

            switch (this._property)
            {
            // AnimationTriggers is a class in Unity UI, so setting its field changes the slider's
            // triggers in place, with no copy and reassign.
            case Property.AnimationTriggers_DisabledTrigger:
                (target).animationTriggers.disabledTrigger = VariableExt.GetValue(this._valueVar, this._disabledTriggerValue, null, null);
                break;
            case Property.AnimationTriggers_HighlightedTrigger:
                (target).animationTriggers.highlightedTrigger = VariableExt.GetValue(this._valueVar, this._highlightedTriggerValue, null, null);
                break;
            case Property.AnimationTriggers_NormalTrigger:
                (target).animationTriggers.normalTrigger = VariableExt.GetValue(this._valueVar, this._normalTriggerValue, null, null);
                break;
            case Property.AnimationTriggers_PressedTrigger:
                (target).animationTriggers.pressedTrigger = VariableExt.GetValue(this._valueVar, this._pressedTriggerValue, null, null);
                break;
            // Read the current ColorBlock, change one field, and assign the whole block back.
            // Without the final assignment only the scratch copy would change and the slider would
            // keep its old colors.
            case Property.Colors_ColorMultiplier:
                this.colors = new ColorBlock();
                this.colors = (target).colors;
                this.colors.colorMultiplier = VariableExt.GetValue(this._valueVar, this._colorMultiplierValue);
                (target).colors = this.colors;
                break;
            case Property.Colors_DisabledColor:
                this.colors = new ColorBlock();
                this.colors = (target).colors;
                this.colors.disabledColor = VariableExt.GetValue(this._valueVar, this._disabledColorValue);
                (target).colors = this.colors;
                break;
            case Property.Colors_FadeDuration:
                this.colors = new ColorBlock();
                this.colors = (target).colors;
                this.colors.fadeDuration = VariableExt.GetValue(this._valueVar, this._fadeDurationValue);
                (target).colors = this.colors;
                break;
            case Property.Colors_HighlightedColor:
                this.colors = new ColorBlock();
                this.colors = (target).colors;
                this.colors.highlightedColor = VariableExt.GetValue(this._valueVar, this._highlightedColorValue);
                (target).colors = this.colors;
                break;
            case Property.Colors_NormalColor:
                this.colors = new ColorBlock();
                this.colors = (target).colors;
                this.colors.normalColor = VariableExt.GetValue(this._valueVar, this._normalColorValue);
                (target).colors = this.colors;
                break;
            case Property.Colors_PressedColor:
                this.colors = new ColorBlock();
                this.colors = (target).colors;
                this.colors.pressedColor = VariableExt.GetValue(this._valueVar, this._pressedColorValue);
                (target).colors = this.colors;
                break;
            // The enum is boxed as System.Enum for VariableExt and cast back to Slider.Direction
            // for the setter.
            case Property.Direction:
                (target).direction = (Slider.Direction)VariableExt.GetValue(this._valueVar, (System.Enum)this._directionValue);
                break;
            // Resolved with GetComponent like the target, so `_valueVar` is handed to
            // VariableExt.GetComponent rather than GetValue.
            case Property.FillRect:
                (target).fillRect = VariableExt.GetComponent<RectTransform>(this._valueVar, this._fillRectValue);
                break;
            case Property.HandleRect:
                (target).handleRect = VariableExt.GetComponent<RectTransform>(this._valueVar, this._handleRectValue);
                break;
            case Property.Image:
                (target).image = VariableExt.GetComponent<Image>(this._valueVar, this._imageValue);
                break;
            case Property.Interactable:
                (target).interactable = VariableExt.GetValue(this._valueVar, this._interactableValue);
                break;
            // Unity's Slider re-applies its current value when a limit changes. For example, a
            // value of 8 becomes 5 once maxValue is set to 5.
            case Property.MaxValue:
                (target).maxValue = VariableExt.GetValue(this._valueVar, this._maxValueValue);
                break;
            case Property.MinValue:
                (target).minValue = VariableExt.GetValue(this._valueVar, this._minValueValue);
                break;
            // Read the current Navigation, change one field, and assign the whole struct back, as
            // in the Colors cases.
            case Property.Navigation_Mode:
                this.navigation = new UnityEngine.UI.Navigation();
                this.navigation = (target).navigation;
                this.navigation.mode = (UnityEngine.UI.Navigation.Mode)VariableExt.GetValue(this._valueVar, (System.Enum)this._navigationModeValue);
                (target).navigation = this.navigation;
                break;
            case Property.Navigation_SelectOnDown:
                this.navigation = new UnityEngine.UI.Navigation();
                this.navigation = (target).navigation;
                // The result comes back as a UnityEngine.Object; `as Selectable` turns any object
                // of another type into null, which clears that navigation link.
                this.navigation.selectOnDown = VariableExt.GetValue(this._valueVar, (Object)this._selectOnDownValue) as Selectable;
                (target).navigation = this.navigation;
                break;
            case Property.Navigation_SelectOnLeft:
                this.navigation = new UnityEngine.UI.Navigation();
                this.navigation = (target).navigation;
                this.navigation.selectOnLeft = VariableExt.GetValue(this._valueVar, (Object)this._selectOnLeftValue) as Selectable;
                (target).navigation = this.navigation;
                break;
            case Property.Navigation_SelectOnRight:
                this.navigation = new UnityEngine.UI.Navigation();
                this.navigation = (target).navigation;
                this.navigation.selectOnRight = VariableExt.GetValue(this._valueVar, (Object)this._selectOnRightValue) as Selectable;
                (target).navigation = this.navigation;
                break;
            case Property.Navigation_SelectOnUp:
                this.navigation = new UnityEngine.UI.Navigation();
                this.navigation = (target).navigation;
                this.navigation.selectOnUp = VariableExt.GetValue(this._valueVar, (Object)this._selectOnUpValue) as Selectable;
                (target).navigation = this.navigation;
                break;
            // Normalized values map linearly onto the range: with min 0 and max 10, writing 0.25
            // sets the value to 2.5.
            case Property.NormalizedValue:
                (target).normalizedValue = VariableExt.GetValue(this._valueVar, this._normalizedValueValue);
                break;
            // Same copy, edit and assign pattern as the colors block. `as Sprite` gives null for a
            // non-Sprite object, which clears that sprite.
            case Property.SpriteState_DisabledSprite:
                this.spriteState = new UnityEngine.UI.SpriteState();
                this.spriteState = (target).spriteState;
                this.spriteState.disabledSprite = VariableExt.GetValue(this._valueVar, (Object)this._disabledSpriteValue) as Sprite;
                (target).spriteState = this.spriteState;
                break;
            case Property.SpriteState_HighlightedSprite:
                this.spriteState = new UnityEngine.UI.SpriteState();
                this.spriteState = (target).spriteState;
                this.spriteState.highlightedSprite = VariableExt.GetValue(this._valueVar, (Object)this._highlightedSpriteValue) as Sprite;
                (target).spriteState = this.spriteState;
                break;
            case Property.SpriteState_PressedSprite:
                this.spriteState = new UnityEngine.UI.SpriteState();
                this.spriteState = (target).spriteState;
                this.spriteState.pressedSprite = VariableExt.GetValue(this._valueVar, (Object)this._pressedSpriteValue) as Sprite;
                (target).spriteState = this.spriteState;
                break;
            // Resolved as a Graphic component, in the same way as FillRect and HandleRect.
            case Property.TargetGraphic:
                (target).targetGraphic = VariableExt.GetComponent<Graphic>(this._valueVar, this._targetGraphicValue);
                break;
            case Property.Transition:
                (target).transition = (Selectable.Transition)VariableExt.GetValue(this._valueVar, (System.Enum)this._transitionValue);
                break;
            // The Slider setter clamps to the current range and, when wholeNumbers is on, rounds:
            // writing 3.6 with wholeNumbers on and max 10 stores 4.
            case Property.Value:
                (target).value = VariableExt.GetValue(this._valueVar, this._valueValue);
                break;
            // Turning this on makes the Slider re-apply its current value under rounding, so a
            // value of 2.4 becomes 2.
            case Property.WholeNumbers:
                (target).wholeNumbers = VariableExt.GetValue(this._valueVar, this._wholeNumbersValue);
                break;
            }
        }
    }
}

/*
 * Writes one chosen property of a UI CanvasScaler when the action runs. OnReset picks the scaler
 * on the same GameObject. OnExecute resolves it through _targetVar, with _target as the argument,
 * returns if there is none, and otherwise switches on _property. The selected value field goes
 * through _valueVar.GetValue, and the result is assigned. Enum-typed results are cast back to the
 * CanvasScaler nested enum types.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
    [Help("en", "Modifies the value of a property of the specified Canvas Scaler component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Canvas Scaler especificado.")]
    [AddComponentMenu("")]
    public sealed class SetCanvasScalerProperty : Action
    {
        #region Properties
        public enum Property
        {
            DefaultSpriteDPI,
            DynamicPixelsPerUnit,
            FallbackScreenDPI,
            MatchWidthOrHeight,
            PhysicalUnit,
            ReferencePixelsPerUnit,
            ReferenceResolution,
            ScaleFactor,
            ScreenMatchMode,
            UiScaleMode,
        }
        #endregion

        #region Variables
        [SerializeField] private CanvasScaler _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;
        [SerializeField] private float _defaultSpriteDPIValue;
        [SerializeField] private float _dynamicPixelsPerUnitValue;
        [SerializeField] private float _fallbackScreenDPIValue;
        /// <summary>
        /// In Unity, 0 matches the reference width, 1 matches the height, and values in between
        /// blend the two.
        /// </summary>
        [SerializeField] private float _matchWidthOrHeightValue;
        [SerializeField] private CanvasScaler.Unit _physicalUnitValue;
        [SerializeField] private float _referencePixelsPerUnitValue;
        [SerializeField] private Vector2 _referenceResolutionValue;
        [SerializeField] private float _scaleFactorValue;
        [SerializeField] private CanvasScaler.ScreenMatchMode _screenMatchModeValue;
        /// <summary>
        /// UiScaleMode decides which other settings the scaler uses. For example,
        /// ReferenceResolution and MatchWidthOrHeight matter only in ScaleWithScreenSize mode, so
        /// writing them under another mode has no visible effect.
        /// </summary>
        [SerializeField] private CanvasScaler.ScaleMode _uiScaleModeValue;
        [SerializeField] private Variable _valueVar;
        #endregion

        #region Methods
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<CanvasScaler>();
        }

        protected override void OnExecute()
        {
            // Resolution always goes through _targetVar. A null result ends the action with no
            // change.
            CanvasScaler target = _targetVar.GetComponent<CanvasScaler>(_target);
            if(target == null) return;

            switch(_property)
            {
                case Property.DefaultSpriteDPI:
                    target.defaultSpriteDPI = _valueVar.GetValue(_defaultSpriteDPIValue);
                    break;
                case Property.DynamicPixelsPerUnit:
                    target.dynamicPixelsPerUnit = _valueVar.GetValue(_dynamicPixelsPerUnitValue);
                    break;
                case Property.FallbackScreenDPI:
                    target.fallbackScreenDPI = _valueVar.GetValue(_fallbackScreenDPIValue);
                    break;
                case Property.MatchWidthOrHeight:
                    target.matchWidthOrHeight = _valueVar.GetValue(_matchWidthOrHeightValue);
                    break;
                case Property.PhysicalUnit:
                    // The result is cast back to CanvasScaler.Unit. ScreenMatchMode and
                    // UiScaleMode below are handled the same way with their own nested enums.
                    target.physicalUnit = (CanvasScaler.Unit)_valueVar.GetValue(_physicalUnitValue);
                    break;
                case Property.ReferencePixelsPerUnit:
                    target.referencePixelsPerUnit = _valueVar.GetValue(_referencePixelsPerUnitValue);
                    break;
                case Property.ReferenceResolution:
                    // The reference resolution is in pixels and takes effect only when the scale
                    // mode scales with screen size.
                    target.referenceResolution = _valueVar.GetValue(_referenceResolutionValue);
                    break;
                case Property.ScaleFactor:
                    target.scaleFactor = _valueVar.GetValue(_scaleFactorValue);
                    break;
                case Property.ScreenMatchMode:
                    target.screenMatchMode = (CanvasScaler.ScreenMatchMode)_valueVar.GetValue(_screenMatchModeValue);
                    break;
                case Property.UiScaleMode:
                    target.uiScaleMode = (CanvasScaler.ScaleMode)_valueVar.GetValue(_uiScaleModeValue);
                    break;
            }
        }
        #endregion
    }
}

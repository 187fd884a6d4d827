/*
 * Writes one chosen property of a Canvas when the action runs. The public target property resolves
 * the canvas through _targetVar, with _target as the argument. OnExecute reads that property once
 * into a local before switching on _property. Each property has its own value field. WorldCamera
 * is the only case that asks _valueVar.GetComponent for a Camera instead of calling GetValue.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Modifies the value of a property of the specified Canvas component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Canvas especificado.")]
    [AddComponentMenu("")]
    public sealed class SetCanvasProperty : Action
    {
        #region Properties
        public enum Property
        {
            OverridePixelPerfect,
            OverrideSorting,
            PixelPerfect,
            PlaneDistance,
            ReferencePixelsPerUnit,
            RenderMode,
            ScaleFactor,
            /// <summary>
            /// SortingLayerID and SortingLayerName both select the canvas's sorting layer, one by
            /// id and one by name. A single run applies only the one that is selected.
            /// </summary>
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            WorldCamera,
        }
        #endregion

        #region Variables
        [SerializeField] private Canvas _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;
        [SerializeField] private bool _overridePixelPerfectValue;
        [SerializeField] private bool _overrideSortingValue;
        [SerializeField] private bool _pixelPerfectValue;
        [SerializeField] private float _planeDistanceValue;
        [SerializeField] private float _referencePixelsPerUnitValue;
        [SerializeField] private RenderMode _renderModeValue;
        [SerializeField] private float _scaleFactorValue;
        [SerializeField] private int _sortingLayerIDValue;
        [SerializeField] private string _sortingLayerNameValue;
        [SerializeField] private int _sortingOrderValue;
        /// <summary>
        /// Passed as the argument to _valueVar.GetComponent for the WorldCamera case, not to
        /// GetValue.
        /// </summary>
        [SerializeField] private Camera _worldCameraValue;
        [SerializeField] private Variable _valueVar;
        #endregion

        #region Properties
        /// <summary>
        /// Runs the lookup again on every read, so each caller gets the currently resolved canvas
        /// rather than a stored one.
        /// </summary>
        public Canvas target
        {
            get { return _targetVar.GetComponent<Canvas>(_target); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Yields null when this GameObject has no Canvas. OnExecute then depends on what
        /// _targetVar returns.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Canvas>();
        }

        protected override void OnExecute()
        {
            // Read once so the lookup is not repeated, and so the null check and the write use the
            // same canvas.
            Canvas target = this.target;
            if(target == null) return;

            switch(_property)
            {
                case Property.OverridePixelPerfect:
                    target.overridePixelPerfect = _valueVar.GetValue(_overridePixelPerfectValue);
                    break;
                case Property.OverrideSorting:
                    target.overrideSorting = _valueVar.GetValue(_overrideSortingValue);
                    break;
                case Property.PixelPerfect:
                    target.pixelPerfect = _valueVar.GetValue(_pixelPerfectValue);
                    break;
                case Property.PlaneDistance:
                    target.planeDistance = _valueVar.GetValue(_planeDistanceValue);
                    break;
                case Property.ReferencePixelsPerUnit:
                    target.referencePixelsPerUnit = _valueVar.GetValue(_referencePixelsPerUnitValue);
                    break;
                case Property.RenderMode:
                    // The result is cast back to RenderMode, the same pattern used for enum
                    // properties in the other actions.
                    target.renderMode = (RenderMode)_valueVar.GetValue(_renderModeValue);
                    break;
                case Property.ScaleFactor:
                    target.scaleFactor = _valueVar.GetValue(_scaleFactorValue);
                    break;
                case Property.SortingLayerID:
                    target.sortingLayerID = _valueVar.GetValue(_sortingLayerIDValue);
                    break;
                case Property.SortingLayerName:
                    target.sortingLayerName = _valueVar.GetValue(_sortingLayerNameValue);
                    break;
                case Property.SortingOrder:
                    target.sortingOrder = _valueVar.GetValue(_sortingOrderValue);
                    break;
                case Property.WorldCamera:
                    // The Camera is obtained the same way the canvas itself is, with the
                    // serialized camera as the argument.
                    target.worldCamera = _valueVar.GetComponent<Camera>(_worldCameraValue);
                    break;
            }
        }
        #endregion
    }
}

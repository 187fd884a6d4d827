/*
 * Writes one chosen property of a CanvasGroup when the action runs. OnReset picks the group on the
 * same GameObject. OnExecute resolves it through _targetVar, with _target as the argument, and
 * returns if there is none. Otherwise it assigns the value returned by _valueVar.GetValue for the
 * selected property. Each property has its own value field.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("es", "Modifica el valor de una propiedad del componente CanvasGroup especificado.")]
    [Help("en", "Modifies the value of a property of the specified CanvasGroup component.")]
    [AddComponentMenu("")]
    public sealed class SetCanvasGroupProperty : Action
    {
        #region Properties
        public enum Property
        {
            Alpha,
            BlocksRaycasts,
            IgnoreParentGroups,
            Interactable,
        }
        #endregion

        #region Variables
        [SerializeField] private CanvasGroup _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;
        /// <summary>
        /// No range check is done here before the value is assigned to alpha.
        /// </summary>
        [SerializeField] private float _alphaValue;
        [SerializeField] private bool _blocksRaycastsValue;
        [SerializeField] private bool _ignoreParentGroupsValue;
        [SerializeField] private bool _interactableValue;
        /// <summary>
        /// Consulted for every property, each time with that property's own field as the argument.
        /// </summary>
        [SerializeField] private Variable _valueVar;
        #endregion

        #region Methods
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<CanvasGroup>();
        }

        protected override void OnExecute()
        {
            // Resolution always goes through _targetVar. A null result ends the action with no
            // change.
            CanvasGroup target = _targetVar.GetComponent<CanvasGroup>(_target);
            if(target == null) return;

            switch(_property)
            {
                case Property.Alpha:
                    target.alpha = _valueVar.GetValue(_alphaValue);
                    break;
                case Property.BlocksRaycasts:
                    target.blocksRaycasts = _valueVar.GetValue(_blocksRaycastsValue);
                    break;
                case Property.IgnoreParentGroups:
                    target.ignoreParentGroups = _valueVar.GetValue(_ignoreParentGroupsValue);
                    break;
                case Property.Interactable:
                    target.interactable = _valueVar.GetValue(_interactableValue);
                    break;
            }
        }
        #endregion
    }
}

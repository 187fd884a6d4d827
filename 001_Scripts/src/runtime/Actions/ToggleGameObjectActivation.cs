/*
 * Flips the active state of a GameObject read from _targetVar, with the serialized _target as the
 * fallback. A null result does nothing.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Toggles the activation state of the specified GameObject.")]
    [Help("es",
        "Invierte el estado de activacion del GameObject especificado.")]
    public sealed class ToggleGameObjectActivation : Action
    {
        [SerializeField] GameObject _target;
        [SerializeField] Variable _targetVar;

        public new GameObject target
        {
            get { return VariableExt.GetValue(_targetVar, _target) as GameObject; }
        }

        protected override void OnExecute()
        {
            GameObject obj = target;

            if (obj != null)
            {
                // activeSelf is the object's own flag. The toggle therefore inverts that flag even
                // when an inactive parent keeps the object inactive in the hierarchy.
                obj.SetActive(!obj.activeSelf);
            }
        }
    }
}

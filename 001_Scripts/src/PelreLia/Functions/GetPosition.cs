/*
 * Writes the world-space position of a Transform to the output Variable. It takes the directly
 * assigned _target first and resolves through _targetVar only when that field is unset.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Gets the 3D world position of the specified object.")]
    [AddComponentMenu("")]
    [Help("es", "Devuelve la posición 3D en el mundo del objeto especificado.")]
    public sealed class GetPosition : Function
    {
        [SerializeField]
        private Transform _target;
        [SerializeField]
        private Variable _targetVar;

        protected override void OnExecute()
        {
            if (null == _output)
                return;

            Transform t = this._target;
            if (null == t) {
                t = this._targetVar.GetComponent<Transform>(_target);
            }

            // Transform.position is in world space, so parent transforms are already applied. When
            // no Transform resolves, nothing is written.
            if (null != t) {
                _output.SetValue(t.position);
            }
        }
    }
}

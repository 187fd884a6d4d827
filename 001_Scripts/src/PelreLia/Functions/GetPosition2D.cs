/*
 * Writes the world position of a Transform as a Vector2. It prefers the directly assigned _source
 * and falls back to _sourceVar only when that field is unset.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Gets the 2D world position of the specified object.")]
    [Help("es", "Devuelve la posición 2D en el mundo del objeto especificado.")]
    public sealed class GetPosition2D : Function
    {
        [SerializeField]
        private Transform _source;
        [SerializeField]
        private Variable _sourceVar;

        protected override void OnExecute()
        {
            if (null == _output)
                return;

            Transform t = this._source;
            if (null == t) {
                t = this._sourceVar.GetComponent<Transform>(_source);
            }

            if (null != t) {
                // The cast keeps x and y and drops z, so a position of (3, 4, 5) is written as (3,
                // 4).
                _output.SetValue((Vector2)t.position);
            }
        }
    }
}

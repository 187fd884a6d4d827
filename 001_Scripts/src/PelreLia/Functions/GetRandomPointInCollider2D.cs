/*
 * Writes a random point inside a 2D box or circle collider to the output Variable. The collider
 * resolves through _colliderVar with _collider as the fallback, and its concrete type picks the
 * matching RandomUtils overload.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Gets a random point inside the space of the specified Collider2D.")]
    [Help("es", "Devuelve un punto aleatorio dentro del espacio del Collider2D.")]
    public sealed class GetRandomPointInCollider2D : Function
    {
        [SerializeField]
        private Collider2D _collider;
        [SerializeField]
        private Variable _colliderVar;

        protected override void OnExecute()
        {
            Collider2D component = VariableExt.GetComponent<Collider2D>(this._colliderVar, (Object) this._collider);
            BoxCollider2D boxCollider2D = component as BoxCollider2D;
            if ((Object) boxCollider2D != (Object) null)
            {
                VariableExt.SetValue(this._output, RandomUtils.GetRandomPointInCollider2D(boxCollider2D));
            }
            else
            {
                CircleCollider2D circleCollider2D = component as CircleCollider2D;
                // Other Collider2D types, and a collider that fails to resolve, write nothing.
                if (!((Object) circleCollider2D != (Object) null))
                    return;
                VariableExt.SetValue(this._output, RandomUtils.GetRandomPointInCollider2D(circleCollider2D));
            }
        }
    }
}

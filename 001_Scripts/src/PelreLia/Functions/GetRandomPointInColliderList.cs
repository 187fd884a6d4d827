/*
 * Chooses one element of the function's List at random. If that element is a BoxCollider or
 * SphereCollider, a random point inside it is written to the output Variable.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Gets a random point in any Collider of the specified List.")]
    [Help("es", "Devuelve un punto aleatorio en cualquier Collider de la List especificada.")]
    public sealed class GetRandomPointInColliderList : ListFunction
    {
        protected override void OnExecute()
        {
            if (!(null != this._output))
                return;
            List list = this.GetList();
            Collider collider = (Collider) null;
            // A missing or empty list leaves collider null, which falls through to no write.
            if ((Object) list != (Object) null && list.Count > 0)
            {
                int index = Random.Range(0, list.Count);
                // Only one draw is made. If the chosen element is not a Collider the 'as' cast
                // gives null, and if it is another collider type nothing is written; no other
                // element is tried.
                collider = list.GetObjectAt(index) as Collider;
            }
            BoxCollider boxCollider = collider as BoxCollider;
            if ((Object) boxCollider != (Object) null)
            {
                VariableExt.SetValue(this._output, RandomUtils.GetRandomPointInCollider(boxCollider));
            }
            else
            {
                SphereCollider sphereCollider = collider as SphereCollider;
                if (!((Object) sphereCollider != (Object) null))
                    return;
                VariableExt.SetValue(this._output, RandomUtils.GetRandomPointInCollider(sphereCollider));
            }
        }
    }
}

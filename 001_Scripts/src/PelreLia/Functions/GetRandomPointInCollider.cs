/*
 * Writes a random point inside a box or sphere collider to the output. The collider resolves
 * through _targetVar with _target as the fallback, and its concrete type picks the matching
 * RandomUtils overload.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Gets a random point inside the space of the specified Collider.")]
    [Help("es", "Devuelve un punto aleatorio dentro del espacio del Collider.")]
    [AddComponentMenu("")]
    public sealed class GetRandomPointInCollider : Function
    {
        [SerializeField]
        private Collider _target;
        [SerializeField]
        private Variable _targetVar;

        protected override void OnExecute()
        {
            Collider component = VariableExt.GetComponent<Collider>(this._targetVar, (Object) this._target);
            BoxCollider boxCollider = component as BoxCollider;
            if ((Object) boxCollider != (Object) null)
            {
                VariableExt.SetValue(this._output, RandomUtils.GetRandomPointInCollider(boxCollider));
            }
            else
            {
                SphereCollider sphereCollider = component as SphereCollider;
                // Any collider that is neither a BoxCollider nor a SphereCollider, including a
                // null one, leaves the output unchanged.
                if (!((Object) sphereCollider != (Object) null))
                    return;
                VariableExt.SetValue(this._output, RandomUtils.GetRandomPointInCollider(sphereCollider));
            }
        }
    }
}

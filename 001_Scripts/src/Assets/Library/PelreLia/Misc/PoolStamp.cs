/*
 * Tags a GameObject with the Pool it came from, hiding the component again on every reset and
 * validation.
 */
using UnityEngine;

namespace PelreLia
{

    [HideInSelector]
    [AddComponentMenu("")]
    public sealed class PoolStamp : BaseBehaviour, IHidden
    {

        public Pool pool;

        protected override void OnReset()
        {
            HideInInspector();
        }

        void OnValidate()
        {
            HideInInspector();
        }

    }

}

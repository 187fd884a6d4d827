/*
 * Writes the capacity of a Pool into the output Variable. OnExecute resolves the pool and hands it
 * to the static ExecuteWith, which other code can also call directly.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("es", "Devuelve el número máximo de objetos en el Pool especificado.")]
    [Help("en", "Gets the maximum number of objects in the specified Pool component.")]
    public sealed class GetPoolCapacity : Function
    {
        [SerializeField]
        private Pool _pool;
        [SerializeField]
        private Variable _poolVar;

        protected override void OnExecute()
        {
            // The 'as' cast yields null when the variable holds an object that is not a Pool, and
            // ExecuteWith then treats that as no pool.
            GetPoolCapacity.ExecuteWith(this._poolVar.GetValue((Object) _pool) as Pool, _output);
        }

        public static void ExecuteWith(Pool pool, Variable output)
        {
            // A missing pool or output returns silently and leaves the output unchanged.
            if (null == pool || null == output)
                return;
            output.SetValue(pool.capacity);
        }

        protected override void OnReset()
        {
            _pool = this.GetComponent<Pool>();
        }
    }
}

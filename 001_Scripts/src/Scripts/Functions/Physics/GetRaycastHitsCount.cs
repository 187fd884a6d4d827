/*
 * Counts how many colliders a Ray passes through by casting it in the 3D or 2D physics world,
 * according to the ray's type, and writes the count to the output. The public static Execute does
 * the cast. It returns 0 for a null ray or an unmatched ray type, so callers always receive a
 * number.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("en", "Get the number of impacts after casting the specified Ray.")]
    [Help("es", "Devuelve el número de impactos tras lanzar el rayo (Ray) especificado.")]
    public sealed class GetRaycastHitsCount : Function {

        [SerializeField]
        private Ray _ray;

        [SerializeField]
        private Variable _rayVar;

        [SerializeField]
        private LayerMask _layers;

        protected override void OnReset() {
            _layers = (LayerMask)65531;
        }

        protected override void OnExecute() {
           
            if(_output == null) { return; }

            _output.SetValue(Execute(_rayVar.GetValue(_ray) as Ray, _layers));
        }

        public static int Execute(Ray ray, LayerMask layers) {

            if(ray == null) { return 0; }

            // Stays 0 if the switch matches no ray type.
            int count = 0;

            switch(ray.rayType) {

                case Ray.RayType.Ray3D: 
                    UnityEngine.Ray unityRay = ray.ToUnityRay();
                    UnityEngine.RaycastHit[] unityHits = Physics.RaycastAll(unityRay, ray.length, layers);
                    // Counts every hit within ray.length on the masked layers, not just the first
                    // one.
                    count = unityHits.Length;
                break;

                case Ray.RayType.Ray2D:
                    UnityEngine.RaycastHit2D[] unity2DHits = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length, layers);
                    count = unity2DHits.Length;
                break;
            }

            return count;
        }

        protected override void OnDelegate() {
            Skip();
        }
    }
}

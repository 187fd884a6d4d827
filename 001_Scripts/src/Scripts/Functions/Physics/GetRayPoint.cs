/*
 * Resolves a Ray from its variable or serialized fallback, reads the distance the same way, and
 * writes the point that lies that far along the ray to the output. The point is a Vector3 for 3D
 * rays and a Vector2 for 2D rays. Nothing is written when there is no output or no ray.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("es", "Devuelve la posición del punto situado a la distancia dada a lo largo del rayo (Ray) especificado.")]
    [Help("en", "Returns the position of the point at the given distance along the specified Ray.")]
    public sealed class GetRayPoint : Function {

        [SerializeField]
        private Ray _ray;

        [SerializeField]
        private Variable _rayVar;

        [SerializeField]
        private float _distance = 10.0f;

        [SerializeField]
        private Variable _distanceVar;

        protected override void OnExecute() {

            if (_output == null) { return; }

            // The as cast turns a variable holding any other type into null, which ends the call.
            Ray ray = _rayVar.GetValue(_ray) as Ray;
            if(ray == null) { return; }

            float distance = _distanceVar.GetValue(_distance);

            switch(ray.rayType) {
                
                case Ray.RayType.Ray3D: 
                    UnityEngine.Ray unityRay = ray.ToUnityRay();
                    Vector3 v = unityRay.GetPoint(distance);
                    _output.SetValue(v);
                break;

                case Ray.RayType.Ray2D:
                    UnityEngine.Ray unity2DRay = ray.ToUnityRay();
                    // GetPoint returns origin plus normalized direction times distance as a
                    // Vector3, and assigning it to Vector2 drops z. From origin zero, direction
                    // (0,3,4) at distance 10 gives (0,6).
                    Vector2 v2 = unity2DRay.GetPoint(distance);
                    _output.SetValue(v2);
                break;
            }
        }
    }
}

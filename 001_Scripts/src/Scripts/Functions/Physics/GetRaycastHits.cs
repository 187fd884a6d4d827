/*
 * Casts a Ray into the 3D or 2D physics world, chosen by the ray's type, and adds each hit to a
 * List in the form selected by OutputType. OnExecute resolves the ray from its variable or
 * serialized fallback. It then passes the ray, the layer mask and the inherited list to the static
 * Execute, which other code can also call directly. Execute sets the list's element type before
 * adding one entry per hit, so the type is set even when the cast finds nothing. The list is not
 * cleared here; hits are added with AddValue.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("en", "Adds to a given List the resulting hits after casting the specified Ray.")]
    [Help("es", "Añade a una lista (List) dada los impactos resultantes de lanzar el rayo (Ray) especificado.")]
    public sealed class GetRaycastHits : ListAction {

        /// <summary>
        /// Selects what each hit contributes. The same names map to 3D or 2D component types
        /// depending on the ray.
        /// </summary>
        public enum OutputType {

            Colliders,
            Distances,
            GameObjects,
            ImpactPoints,
            RaycastHits,
            Rigidbodies,
            Transforms
        }

        [SerializeField]
        private Ray _ray;

        [SerializeField]
        private Variable _rayVar;

        [SerializeField]
        private OutputType _outputType = OutputType.GameObjects;

        /// <summary>
        /// Only colliders on layers included in this mask are hit.
        /// </summary>
        [SerializeField]
        private LayerMask _layers;

        protected override void OnReset() {
            // Reset restores the mask to a fixed default value.
            _layers = (LayerMask)65531;
        }

        protected override void OnExecute() {
            // A variable holding a non-Ray value yields null here, and Execute treats that as no
            // ray.
            Execute(_rayVar.GetValue(_ray) as Ray, _layers, list, _outputType);
        }

        public static void Execute(Ray ray, LayerMask layers, List list, OutputType outputType) {

            // A null ray or list ends the call before any cast and leaves the list untouched.
            if(ray == null) { return; }
            if(list == null) { return; }

            switch(ray.rayType) {

                case Ray.RayType.Ray3D:

                    UnityEngine.Ray unityRay = ray.ToUnityRay();
                    // The ray's own length caps the cast distance. When the array is empty, only
                    // list.type changes below.
                    UnityEngine.RaycastHit[] unityHits = Physics.RaycastAll(unityRay, ray.length, layers);

                    switch(outputType) {

                        case OutputType.Colliders: {
                            // The element type is set before any value is added, so the list's
                            // type matches the values that follow.
                            list.type = typeof(Collider);
                            for (int i = 0; i < unityHits.Length; i++) {
                                list.AddValue(unityHits[i].collider);
                            }
                        }
                        break;

                        case OutputType.Distances: {
                            list.type = typeof(float);
                            for (int i = 0; i < unityHits.Length; i++) {
                                list.AddValue(unityHits[i].distance);
                            }
                        }
                        break;

                        case OutputType.GameObjects: {
                            list.type = typeof(GameObject);
                            for (int i = 0; i < unityHits.Length; i++) {
                                // Reads the GameObject through the collider, which every returned
                                // hit has.
                                list.AddValue(unityHits[i].collider.gameObject);
                            }
                        }
                        break;

                        case OutputType.ImpactPoints: {
                            list.type = typeof(Vector3);
                            for (int i = 0; i < unityHits.Length; i++) {
                                list.AddValue(unityHits[i].point);
                            }
                        }
                        break;

                        case OutputType.RaycastHits: {
                            list.type = typeof(PelreLia.RaycastHit);
                            for (int i = 0; i < unityHits.Length; i++) {
                                // Each Unity hit struct is wrapped in a new PelreLia RaycastHit,
                                // the type GetRaycastHitProperty reads.
                                RaycastHit customHit = RaycastHit.CreateInstance(unityHits[i]);
                                list.AddValue(customHit);
                            }
                        }
                        break;

                        case OutputType.Rigidbodies: {
                            list.type = typeof(Rigidbody);
                            for (int i = 0; i < unityHits.Length; i++) {
                                // A hit on a collider with no attached Rigidbody adds a null
                                // entry, so the list length still equals the hit count.
                                list.AddValue(unityHits[i].rigidbody);
                            }
                        }
                        break;

                        case OutputType.Transforms: {
                            list.type = typeof(Transform);
                            for (int i = 0; i < unityHits.Length; i++) {
                                list.AddValue(unityHits[i].transform);
                            }
                        }
                        break;
                    }
                    
                break;

                case Ray.RayType.Ray2D:

                    // Physics2D.RaycastAll takes the origin and direction separately, so no
                    // ToUnityRay conversion is needed. Length and mask limit the cast as in the 3D
                    // branch.
                    UnityEngine.RaycastHit2D[] unity2DHits = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length, layers);

                    switch(outputType) {

                        case OutputType.Colliders: {
                            // The 2D branch uses the 2D component types, so the same OutputType
                            // yields Collider2D here and Collider in the 3D branch.
                            list.type = typeof(Collider2D);
                            for (int i = 0; i < unity2DHits.Length; i++) {
                                list.AddValue(unity2DHits[i].collider);
                            }
                        }
                        break;

                        case OutputType.Distances: {
                            list.type = typeof(float);
                            for (int i = 0; i < unity2DHits.Length; i++) {
                                list.AddValue(unity2DHits[i].distance);
                            }
                        }
                        break;

                        case OutputType.GameObjects: {
                            list.type = typeof(GameObject);
                            for (int i = 0; i < unity2DHits.Length; i++) {
                                list.AddValue(unity2DHits[i].collider.gameObject);
                            }
                        }
                        break;

                        case OutputType.ImpactPoints: {
                            // 2D impact points are Vector2, which matches the type set on the
                            // list.
                            list.type = typeof(Vector2);
                            for (int i = 0; i < unity2DHits.Length; i++) {
                                list.AddValue(unity2DHits[i].point);
                            }
                        }
                        break;

                        case OutputType.RaycastHits: {
                            list.type = typeof(PelreLia.RaycastHit2D);
                            for (int i = 0; i < unity2DHits.Length; i++) {
                                // Wrapped as PelreLia RaycastHit2D, the type
                                // GetRaycastHitProperty2D reads.
                                RaycastHit2D customHit = RaycastHit2D.CreateInstance(unity2DHits[i]);
                                list.AddValue(customHit);
                            }
                        }
                        break;

                        case OutputType.Rigidbodies: {
                            list.type = typeof(Rigidbody2D);
                            for (int i = 0; i < unity2DHits.Length; i++) {
                                list.AddValue(unity2DHits[i].rigidbody);
                            }
                        }
                        break;

                        case OutputType.Transforms: {
                            // Both branches use the same Transform type for this output.
                            list.type = typeof(Transform);
                            for (int i = 0; i < unity2DHits.Length; i++) {
                                list.AddValue(unity2DHits[i].transform);
                            }
                        }
                        break;
                    }
                break;
            }
        }

        protected override void OnDelegate() {

            // When delegated, this action only calls Skip and does not cast.
            Skip();
        }
    }
}

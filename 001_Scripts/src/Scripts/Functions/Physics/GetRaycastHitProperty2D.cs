/*
 * Resolves a PelreLia RaycastHit2D from its variable or serialized fallback and writes the member
 * chosen by the serialized Property to the output. ImpactPoint reads the hit's point member.
 * LocalImpactPoint converts that point into the local space of the hit's transform.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("es", "Lee una propiedad del objeto RaycastHit2D especificado.")]
    [Help("en", "Gets a property of the specified RaycastHit2D object.")]
    public sealed class GetRaycastHitProperty2D : Function {

        public enum Property {

            Centroid,
            Collider2D,
            Distance,
            GameObject,
            ImpactPoint,
            Normal,
            Rigidbody2D,
            Transform,
            LocalImpactPoint
        }

        [SerializeField]
        private RaycastHit2D _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnExecute() {

            if (_output == null) { return; }

            // The as cast yields null for any non-RaycastHit2D value, which ends the call.
            RaycastHit2D source = _sourceVar.GetValue(_source) as RaycastHit2D;
            if(source == null) { return; }

            switch(_property) {

                case Property.Centroid:       _output.SetValue(source.centroid); break;
                case Property.Collider2D:     _output.SetValue(source.collider); break;
                case Property.Distance:       _output.SetValue(source.distance); break;
                case Property.GameObject:     _output.SetValue(source.gameObject); break;
                case Property.ImpactPoint:    _output.SetValue(source.point); break;
                case Property.Normal:         _output.SetValue(source.normal); break;
                case Property.Rigidbody2D:    _output.SetValue(source.rigidbody); break;
                case Property.Transform:      _output.SetValue(source.transform); break;

                case Property.LocalImpactPoint: {
                    Transform transform = source.transform;
                    // The result stays a Vector3 from InverseTransformPoint, so a 2D hit still
                    // outputs three components. With the transform at (1,1,0) and unit scale, a
                    // point at (4,3) becomes (3,2,0).
                    Vector3 v = transform.InverseTransformPoint(source.point);
                    _output.SetValue(v);
                    break;
                }
            }
        }
    }
}

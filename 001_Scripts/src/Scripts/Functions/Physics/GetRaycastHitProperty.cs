/*
 * Resolves a PelreLia RaycastHit from its variable or serialized fallback and copies one of its
 * members, picked by the serialized Property, to the output. Most cases pass the stored value
 * straight through. LocalImpactPoint is computed by converting the world-space impact point into
 * the local space of the hit's transform. Nothing happens without an output or a hit.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified RaycastHit object.")]
    [Help("es", "Lee una propiedad del objeto RaycastHit especificado.")]
    public sealed class GetRaycastHitProperty : Function {

        public enum Property {

            Barycenter,
            Collider,
            Distance,
            GameObject,
            ImpactPoint,
            LightmapCoord,
            Normal,
            Rigidbody,
            TextureCoord,
            TextureCoord2,
            Transform,
            TriangleIndex,
            LocalImpactPoint
        }

        [SerializeField]
        private RaycastHit _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnExecute() {

            if (_output == null) { return; }

            // A variable holding any other type becomes null through the as cast, which ends the
            // call.
            RaycastHit source = _sourceVar.GetValue(_source) as RaycastHit;
            if(source == null) { return; }

            switch(_property) {

                case Property.Barycenter:     _output.SetValue(source.barycenter); break;
                case Property.Collider:       _output.SetValue(source.collider); break;
                case Property.Distance:       _output.SetValue(source.distance); break;
                case Property.GameObject:     _output.SetValue(source.gameObject); break;
                case Property.ImpactPoint:    _output.SetValue(source.impactPoint); break;
                case Property.LightmapCoord:  _output.SetValue(source.lightmapCoord); break;
                case Property.Normal:         _output.SetValue(source.normal); break;
                case Property.Rigidbody:      _output.SetValue(source.rigidbody); break;
                case Property.TextureCoord:   _output.SetValue(source.textureCoord); break;
                case Property.TextureCoord2:  _output.SetValue(source.textureCoord2); break;
                case Property.Transform:      _output.SetValue(source.transform); break;
                case Property.TriangleIndex:  _output.SetValue(source.triangleIndex); break;

                case Property.LocalImpactPoint: {
                    Transform transform = source.transform;
                    // InverseTransformPoint undoes the transform's position, rotation and scale. A
                    // hit at world (5,0,0) on a transform at (3,0,0), with no rotation and unit
                    // scale, yields (2,0,0).
                    _output.SetValue(transform.InverseTransformPoint(source.impactPoint));
                    break;
                }
            } 
        }
    }
}

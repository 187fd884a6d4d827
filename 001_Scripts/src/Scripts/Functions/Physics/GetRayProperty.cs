/*
 * Resolves a Ray from its variable or serialized fallback and writes one of its values, chosen by
 * the serialized Property, to the output. Vector values are written as Vector2 for 2D rays and as
 * Vector3 otherwise, so the output gets the width that matches the ray type. End is not stored on
 * the ray: it is computed as the origin plus the normalized direction scaled by the length.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("es", "Lee una propiedad del rayo (Ray) especificado.")]
    [Help("en", "Gets a property of the specified Ray.")]
    public sealed class GetRayProperty : Function {

        public enum Property {

            Color,
            Direction,
            Enabled,
            End,
            Id,
            Length,
            Origin
        }

        [SerializeField]
        private Ray _ray;

        [SerializeField]
        private Variable _rayVar;

        [SerializeField]
        private Property _property = Property.Direction;

        protected override void OnExecute() {
           
            if (_output == null) { return; }

            Ray ray = _rayVar.GetValue(_ray) as Ray;
            if(ray == null) { return; }

            // Decided once, so the Direction, End and Origin cases all pick the same vector width.
            bool is2D = ray != null && ray.rayType == Ray.RayType.Ray2D;

            switch(_property) {

                case Property.Color:   
                    _output.SetValue(ray.color); 
                break;

                case Property.Direction:   
                    if(is2D) {
                        Vector2 v2 = ray.direction;
                         _output.SetValue(v2);
                    } else {
                        Vector3 v = ray.direction;
                        _output.SetValue(v);
                    }
                break;
                
                case Property.Enabled:
                    _output.SetValue(ray.enabledInEditor); 
                break;

                case Property.End:
                    if(is2D) {
                        // Normalizing first makes the end depend only on length and not on the
                        // direction's magnitude. Origin (1,0), direction (4,0) and length 3 give
                        // (4,0).
                        Vector2 v2 = ray.origin + ray.direction.normalized*ray.length;
                         _output.SetValue(v2);
                    } else {
                        Vector3 v = ray.origin + ray.direction.normalized*ray.length;
                        _output.SetValue(v);
                    }
                break;

                case Property.Id:          
                    _output.SetValue(ray.id, null); 
                break;

                case Property.Length:  
                    _output.SetValue(ray.length); 
                break;

                case Property.Origin:  
                    if(is2D) {
                        Vector2 v2 = ray.origin;
                         _output.SetValue(v2);
                    } else {
                        Vector3 v = ray.origin;
                        _output.SetValue(v);
                    }
                break;
            }
        }
    }
}

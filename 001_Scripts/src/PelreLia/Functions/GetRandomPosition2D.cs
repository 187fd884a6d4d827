/*
 * Generates a random 2D position and writes it to the output Variable. The position is drawn
 * inside the rectangle between min and max, the same rectangle placed relative to a Transform, or
 * inside a circle of the given radius around center. Each input is a serialized field paired with
 * a Variable and read through a property, and only the inputs the chosen _space needs are read.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Gets a random 2D position in the specified space.")]
    [Help("es", "Devuelve una posición 2D aleatoria en el espacio indicado.")]
    [AddComponentMenu("")]
    public sealed class GetRandomPosition2D : Function
    {
        [SerializeField]
        private GetRandomPosition2D.Space _space = GetRandomPosition2D.Space.World;
        [SerializeField]
        private Vector2 _min = Vector2.zero;
        [SerializeField]
        private Vector2 _max = new Vector2(1f, 1f);
        [SerializeField]
        private Vector2 _center = Vector2.zero;
        [SerializeField]
        private float _radius = 1f;
        [SerializeField]
        private Transform _transform;
        [SerializeField]
        private Variable _transformVar;
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;
        [SerializeField]
        private Variable _centerVar;
        [SerializeField]
        private Variable _radiusVar;

        public Vector2 min
        {
            get
            {
                return this._minVar.GetValue(this._min);
            }
        }

        public Vector2 max
        {
            get
            {
                return this._maxVar.GetValue(this._max);
            }
        }

        public Vector2 center
        {
            get
            {
                return this._centerVar.GetValue(this._center);
            }
        }

        public float radius
        {
            get
            {
                return this._radiusVar.GetValue(this._radius);
            }
        }

        protected override void OnExecute()
        {
            if ((Object) this._output == (Object) null)
            {
                return;
            }
            switch (this._space)
            {
                case GetRandomPosition2D.Space.Local:
                    Vector2 position = RandomUtils.GetRandomVector2(this.min, this.max);
                    // Without a resolvable transform, Local writes the raw rectangle sample, just
                    // as World does.
                    Transform component = this._transformVar.GetComponent<Transform>((Object) this._transform);
                    if ((Object) component != (Object) null)
                    {
                        // The sample is widened to a Vector3 with z = 0, rotated by the transform
                        // (TransformDirection ignores scale), added to its world position, and
                        // cast back, which drops z. A rotation that tilts the offset out of the XY
                        // plane therefore shortens the written 2D offset.
                        position = (Vector2) (component.position + component.TransformDirection((Vector3) position));
                    }
                    VariableExt.SetValue(this._output, position);
                    break;
                case GetRandomPosition2D.Space.World:
                    Vector2 position2 = RandomUtils.GetRandomVector2(this.min, this.max);
                    VariableExt.SetValue(this._output, position2);
                    break;
                case GetRandomPosition2D.Space.Circle:
                    // insideUnitCircle lies within the unit disc, so the point stays within radius
                    // of center, and a radius of 0 always returns center itself.
                    Vector2 position3 = this.center + Random.insideUnitCircle * this.radius;
                    VariableExt.SetValue(this._output, position3);
                    break;
            }
        }

        public enum Space
        {
            Local,
            World,
            Circle,
        }
    }
}

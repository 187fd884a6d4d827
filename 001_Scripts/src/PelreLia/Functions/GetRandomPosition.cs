/*
 * Generates a random 3D position in one of four modes and writes it to the output Variable. Inputs
 * pair a serialized field with a Variable and are read through properties. _space selects a box
 * between min and max, the same box placed relative to a Transform, or a point inside or on a
 * sphere of the given radius around center. Only the inputs the chosen mode uses are read.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("es", "Devuelve una posición 3D aleatoria en el espacio indicado.")]
    [AddComponentMenu("")]
    [Help("en", "Gets a random 3D position in the specified space.")]
    public sealed class GetRandomPosition : Function
    {
        [SerializeField]
        private GetRandomPosition.Space _space = GetRandomPosition.Space.World;
        [SerializeField]
        private Vector3 _min = Vector3.zero;
        [SerializeField]
        private Vector3 _max = new Vector3(1f, 1f, 1f);
        [SerializeField]
        private Vector3 _center = Vector3.zero;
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

        public Vector3 min
        {
            get
            {
                return this._minVar.GetValue(this._min);
            }
        }

        public Vector3 max
        {
            get
            {
                return this._maxVar.GetValue(this._max);
            }
        }

        public Vector3 center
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
                case GetRandomPosition.Space.Local:
                    Vector3 position = RandomUtils.GetRandomVector3(this.min, this.max);
                    // Without a resolvable transform, the Local case writes the box sample
                    // unchanged, exactly as World does.
                    Transform component = this._transformVar.GetComponent<Transform>((Object) this._transform);
                    if ((Object) component != (Object) null)
                    {
                        // TransformDirection applies only the transform's rotation, not its scale,
                        // before the offset is added to its world position. With a transform at
                        // (10, 0, 0) rotated 180 degrees about Y, a draw of (1, 0, 0) lands at (9,
                        // 0, 0).
                        position = component.position + component.TransformDirection(position);
                    }
                    VariableExt.SetValue(this._output, position);
                    break;
                case GetRandomPosition.Space.World:
                    Vector3 position2 = RandomUtils.GetRandomVector3(this.min, this.max);
                    VariableExt.SetValue(this._output, position2);
                    break;
                case GetRandomPosition.Space.Sphere:
                    // insideUnitSphere lies within the unit ball, so scaling by radius keeps the
                    // point within radius of center. onUnitSphere in the next case lies on the
                    // surface instead, at exactly radius.
                    Vector3 position3 = this.center + Random.insideUnitSphere * this.radius;
                    VariableExt.SetValue(this._output, position3);
                    break;
                case GetRandomPosition.Space.SphereSurface:
                    Vector3 position4 = this.center + Random.onUnitSphere * this.radius;
                    VariableExt.SetValue(this._output, position4);
                    break;
            }
        }

        public enum Space
        {
            Local,
            World,
            Sphere,
            SphereSurface,
        }
    }
}

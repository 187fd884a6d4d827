using UnityEngine;

namespace PelreLia
{

    /// <summary>
    /// The 2D counterpart of the hit snapshot. Its values are filled once by CreateInstance and
    /// read-only afterwards.
    /// </summary>
    public sealed class RaycastHit2D : ScriptableObject
    {

        [SerializeField]
        Vector2 _centroid;
        [SerializeField]
        Collider2D _collider;
        [SerializeField]
        float _distance;
        [SerializeField]
        float _fraction;
        [SerializeField]
        GameObject _gameObject;
        [SerializeField]
        Vector2 _normal;
        [SerializeField]
        Vector2 _point;
        [SerializeField]
        Rigidbody2D _rigidbody;
        [SerializeField]
        Transform _transform;

        /// <summary>
        /// Centroid of the Collider2D that was hit (in world space).
        /// </summary>
        public Vector2 centroid { get { return _centroid; } }
        /// <summary>
        /// The Collider2D that was hit.
        /// </summary>
        public Collider2D collider { get { return _collider; } }
        /// <summary>
        /// Distance between origin and the RaycastHit2D.point.
        /// </summary>
        public float distance { get { return _distance; } }
        /// <summary>
        /// Fraction position of the hit between the start and end of the ray. (between 0.0f and 1.0f).
        /// </summary>
        public float fraction { get { return _fraction; } }
        /// <summary>
        /// The GameObject that was hit.
        /// </summary>
        public GameObject gameObject { get { return _gameObject; } }
        /// <summary>
        /// The normal of the surface the ray hit.
        /// </summary>
        public Vector2 normal { get { return _normal; } }
        /// <summary>
        /// The point in world space where the ray hit the collider.
        /// </summary>
        public Vector2 point { get { return _point; } }
        /// <summary>
        /// Returns the Rigidbody2D attached to the Collider2D hit.
        /// </summary>
        public Rigidbody2D rigidbody { get { return _rigidbody; } }
        /// <summary>
        /// Returns the Transform of the rigidbody or collider that was hit.
        /// </summary>
        public Transform transform { get { return _transform; } }

        /// <summary>
        /// Allocates a new instance on every call and copies the struct's values at that moment.
        /// </summary>
        public static RaycastHit2D CreateInstance(UnityEngine.RaycastHit2D hit)
        {
            RaycastHit2D rh2d = ScriptableObject.CreateInstance<RaycastHit2D>();
            rh2d._centroid = hit.centroid;
            rh2d._collider = hit.collider;
            rh2d._distance = hit.distance;
            rh2d._fraction = hit.fraction;
            // On a miss there is no collider, so gameObject stays null while the other fields are
            // copied unchanged.
            rh2d._gameObject = (hit.collider != null) ? hit.collider.gameObject : null;
            rh2d._normal = hit.normal;
            rh2d._point = hit.point;
            rh2d._rigidbody = hit.rigidbody;
            rh2d._transform = hit.transform;
            return rh2d;
        }

    }

}

using UnityEngine;

namespace PelreLia
{

    /// <summary>
    /// A serializable snapshot of a 3D hit that can be held by reference after the source struct is
    /// gone. Each instance is a Unity object and lives until it is destroyed or unloaded.
    /// </summary>
    public sealed class RaycastHit : ScriptableObject
    {

        /// <summary>
        /// The fields are private and serialized, so the values survive serialization while the
        /// getters below keep them read-only.
        /// </summary>
        [SerializeField]
        Vector3 _barycenter;
        [SerializeField]
        Collider _collider;
        [SerializeField]
        float _distance;
        [SerializeField]
        GameObject _gameObject;
        [SerializeField]
        Vector3 _impactPoint;
        [SerializeField]
        Vector2 _lightmapCoord;
        [SerializeField]
        Vector3 _normal;
        [SerializeField]
        Rigidbody _rigidbody;
        [SerializeField]
        Vector2 _textureCoord;
        [SerializeField]
        Vector2 _textureCoord2;
        [SerializeField]
        Transform _transform;
        [SerializeField]
        int _triangleIndex;

        /// <summary>
        /// The barycentric coordinate of the triangle we hit. Set by Physics.RayCast when using ray-casts against meshes.
        /// </summary>
        public Vector3 barycenter { get { return _barycenter; } }
        /// <summary>
        /// The collider that was hit by the ray also exists as a component.
        /// </summary>
        public Collider collider { get { return _collider; } }
        /// <summary>
        /// The distance from the ray's origin to the impact point.
        /// </summary>
        public float distance { get { return _distance; } }
        /// <summary>
        /// The game object where the ray hit.
        /// </summary>
        public GameObject gameObject { get { return _gameObject; } }
        /// <summary>
        /// The impact point in world space where the ray hit the collider.
        /// </summary>
        public Vector3 impactPoint { get { return _impactPoint; } }
        /// <summary>
        /// The uv lightmap coordinate at the impact point. Set by Physics.Raycast when using ray-casts against meshes.
        /// </summary>
        public Vector2 lightmapCoord { get { return _lightmapCoord; } }
        /// <summary>
        /// The normal of the surface the ray hit.
        /// </summary>
        public Vector3 normal { get { return _normal; } }
        /// <summary>
        /// The rigidbody the ray hit, or null.
        /// </summary>
        public Rigidbody rigidbody { get { return _rigidbody; } }
        /// <summary>
        /// The uv texture coordinate at the impact point. Set by Physics.Raycast when using ray-casts against meshes.
        /// </summary>
        public Vector2 textureCoord { get { return _textureCoord; } }
        /// <summary>
        /// The secondary uv texture coordinate at the impact point. Set by Physics.Raycast when using ray-casts against meshes.
        /// </summary>
        public Vector2 textureCoord2 { get { return _textureCoord2; } }
        /// <summary>
        /// The Transform of the rigidbody or collider that was hit.
        /// </summary>
        public Transform transform { get { return _transform; } }
        /// <summary>
        /// The index of the triangle that was hit. Set by Physics.Raycast when using ray-casts against meshes.
        /// </summary>
        public int triangleIndex { get { return _triangleIndex; } }

        /// <summary>
        /// Copies every value at call time, and each call allocates a new instance. Later changes
        /// to the hit collider or its object are not reflected.
        /// </summary>
        public static RaycastHit CreateInstance(UnityEngine.RaycastHit hit)
        {
            RaycastHit rh2d = ScriptableObject.CreateInstance<RaycastHit>();
            rh2d._barycenter = hit.barycentricCoordinate;
            rh2d._collider = hit.collider;
            rh2d._distance = hit.distance;
            // The game object and lightmap coordinate are read only when a collider was hit.
            // Otherwise they stay null and zero.
            rh2d._gameObject = (hit.collider != null) ? hit.collider.gameObject : null;
            rh2d._impactPoint = hit.point;
            rh2d._lightmapCoord = (hit.collider != null) ? hit.lightmapCoord : Vector2.zero;
            rh2d._normal = hit.normal;
            rh2d._rigidbody = hit.rigidbody;
            rh2d._textureCoord = hit.textureCoord;
            rh2d._textureCoord2 = hit.textureCoord2;
            rh2d._transform = hit.transform;
            rh2d._triangleIndex = hit.triangleIndex;
            return rh2d;
        }

    }

}

/*
 * Records a transform's world position, world Euler angles and local scale so Differs can report
 * whether any of them changed; callers call Update again to take a new baseline.
 */
using UnityEngine;
namespace PelreLia
{

    public sealed class TransformSnapshot
    {

        // Private members

        private Transform _transform;
        private Vector3 _position;
        private Vector3 _rotation;
        private Vector3 _scale;

        // Constructor

        public TransformSnapshot(Transform t)
        {
            _transform = t;
            Update();
        }

        public void Update()
        {
            if (_transform != null)
            {
                _position = _transform.position;
                _rotation = _transform.eulerAngles;
                _scale = _transform.localScale;
            }
        }

        public bool Differs()
        {
            // A null or destroyed transform always counts as changed, and Update then keeps the
            // old values.
            if (_transform == null) return true;

            if (_transform.position != _position) return true;
            if (_transform.eulerAngles != _rotation) return true;
            if (_transform.localScale != _scale) return true;

            return false;
        }

    }

}

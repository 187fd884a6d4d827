/*
 * Abstract bases for actions that operate on a Transform. They hold a target, a Space, an axis
 * mask, a multiplier and a relative flag. Each setting is exposed through a property that reads
 * its paired Variable, with the serialized field as the fallback. The 2D subclass adds a Vector2
 * mask in the same style.
 */
using UnityEngine;

namespace PelreLia
{
    public abstract class TransformAction : Action
    {
        [SerializeField] Transform _target;
        [SerializeField] Variable _targetVar;
    
        [SerializeField] Space _space;
        [SerializeField] Variable _spaceVar;

        [SerializeField] Vector3 _mask = Vector3.one;
        [SerializeField] Variable _maskVar;

        [SerializeField] float _multiplier = 1.0f;
        [SerializeField] Variable _multiplierVar;

        [SerializeField] bool _relative;
        [SerializeField] Variable _relativeVar;

        public new Transform target
        {
            get { return _targetVar.GetComponent<Transform>(_target); }
        }

        public Space space
        {
            // The value read from _spaceVar is cast back to Space, so subclasses get the enum
            // directly.
            get { return (Space)_spaceVar.GetValue(_space); }
        }

        public Vector3 mask
        {
            get { return VariableExt.GetValue(_maskVar, _mask); }
        }

        public bool relative
        {
            get { return VariableExt.GetValue(_relativeVar, _relative); }
            // The setter changes only the serialized _relative and leaves _relativeVar untouched.
            protected set { _relative = value; }
        }

        public float multiplier
        {
            get { return VariableExt.GetValue(_multiplierVar, _multiplier); }
        }

        /// <summary>
        /// When the component is reset, the target is pointed at this GameObject's own transform.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.transform;
        }
    }

    public abstract class TransformAction2D : TransformAction
    {
        [SerializeField] Vector2 _mask2d = Vector2.one;
        [SerializeField] Variable _mask2dVar;

        public Vector2 mask2d
        {
            get { return VariableExt.GetValue(_mask2dVar, _mask2d); }
        }

    }
}

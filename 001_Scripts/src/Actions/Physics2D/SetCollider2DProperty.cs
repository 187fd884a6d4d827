/*
 * Writes one chosen property of a 2D collider; which properties are allowed depends on the
 * collider's concrete type. OnExecute resolves the collider, then tests it against BoxCollider2D,
 * CircleCollider2D, EdgeCollider2D and PolygonCollider2D in that order. The first match reads its
 * own enum field, applies at most one property and returns. Only a collider of another type falls
 * through to _baseProperty. The four unused selectors are ignored on any run, while the value
 * fields are shared by all of them.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("es", "Modifica una propiedad del componente Collider2D especificado.")]
    [Help("en", "Sets a property of the specified Collider2D.")]
    [AddComponentMenu("")]
    public sealed class SetCollider2DProperty : Action
    {
        #region Properties
        /// <summary>
        /// Used only for colliders that are none of the four tested types. Its members are the
        /// properties every Collider2D offers.
        /// </summary>
        public enum BaseProperty
        {
            Enabled,
            IsTrigger,
            Offset,
            SharedMaterial,
            UsedByEffector,
        }

        /// <summary>
        /// The first five members repeat BaseProperty in the same order, so their numeric values
        /// agree across all five enums. Only the trailing members are specific to the shape.
        /// </summary>
        public enum BoxProperty
        {
            Enabled,
            IsTrigger,
            Offset,
            SharedMaterial,
            UsedByEffector,
            Size,
        }

        public enum CircleProperty
        {
            Enabled,
            IsTrigger,
            Offset,
            SharedMaterial,
            UsedByEffector,
            Radius,
        }

        public enum EdgeProperty
        {
            Enabled,
            IsTrigger,
            Offset,
            SharedMaterial,
            UsedByEffector,
            EdgeCount,
            PointCount,
        }

        public enum PolygonProperty
        {
            Enabled,
            IsTrigger,
            Offset,
            SharedMaterial,
            UsedByEffector,
            PathCount,
        }
        #endregion

        #region Variables
        [SerializeField] private Collider2D _target;
        [SerializeField] private Variable _targetVar;
        /// <summary>
        /// Five selectors are serialized side by side. Which one OnExecute reads depends on the
        /// runtime type of the resolved collider.
        /// </summary>
        [SerializeField] private BaseProperty _baseProperty;
        [SerializeField] private BoxProperty _boxProperty;
        [SerializeField] private CircleProperty _circleProperty;
        [SerializeField] private EdgeProperty _edgeProperty;
        [SerializeField] private PolygonProperty _polygonProperty;
        /// <summary>
        /// Shared by Offset on every collider type and by Size on box colliders.
        /// </summary>
        [SerializeField] private Vector2 _vector2Value;
        /// <summary>
        /// Read only for a circle collider's Radius.
        /// </summary>
        [SerializeField] private float _floatValue;
        /// <summary>
        /// Shared by Enabled, IsTrigger and UsedByEffector on every collider type.
        /// </summary>
        [SerializeField] private bool _boolValue;
        [SerializeField] private PhysicsMaterial2D _materialValue;
        [SerializeField] private Variable _valueVar;
        #endregion
        
        #region Methods
        /// <summary>
        /// GetComponent&lt;Collider2D&gt; returns a collider of any subtype. Which enum OnExecute
        /// reads therefore depends on what that component turns out to be.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Collider2D>();
        }
        
        protected override void OnExecute()
        {
            Collider2D target = _target;
            // As in the camera action, the direct reference wins, and _targetVar is asked only
            // when _target is null.
            if(target == null) target = _targetVar.GetComponent<Collider2D>(_target);
            if(target == null) return;

            // Each as cast yields null on a type mismatch, so the checks run in order. For
            // example, with a CircleCollider2D target and _circleProperty set to Radius: the box
            // test fails, the circle test matches, _floatValue goes through GetValue into
            // circle.radius, and _boxProperty and _baseProperty are never read.
            var box = target as BoxCollider2D;
            if(box != null)
            {
                switch(_boxProperty)
                {
                    case BoxProperty.Enabled:
                        box.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxProperty.IsTrigger:
                        box.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxProperty.Offset:
                        box.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case BoxProperty.SharedMaterial:
                        // The as cast turns a returned object that is not a PhysicsMaterial2D into
                        // null, and that null is assigned. The same holds for the other
                        // SharedMaterial cases.
                        box.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case BoxProperty.UsedByEffector:
                        box.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxProperty.Size:
                        box.size = _valueVar.GetValue(_vector2Value);
                        break;
                }

                // Returning here stops the later type tests and the base switch from writing to
                // the same collider a second time.
                return;
            }

            var circle = target as CircleCollider2D;
            if(circle != null)
            {
                switch(_circleProperty)
                {
                    case CircleProperty.Enabled:
                        circle.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case CircleProperty.IsTrigger:
                        circle.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case CircleProperty.Offset:
                        circle.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case CircleProperty.SharedMaterial:
                        circle.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case CircleProperty.UsedByEffector:
                        circle.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                    case CircleProperty.Radius:
                        circle.radius = _valueVar.GetValue(_floatValue);
                        break;
                }

                // Same early return as for the box collider.
                return;
            }

            var edge = target as EdgeCollider2D;
            if(edge != null)
            {
                switch(_edgeProperty)
                {
                    case EdgeProperty.Enabled:
                        edge.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case EdgeProperty.IsTrigger:
                        edge.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case EdgeProperty.Offset:
                        edge.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case EdgeProperty.SharedMaterial:
                        edge.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case EdgeProperty.UsedByEffector:
                        edge.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                }

                // Same early return; the edge enum's trailing members reach no case in this
                // switch.
                return;
            }

            var polygon = target as PolygonCollider2D;
            if(polygon != null)
            {
                switch(_polygonProperty)
                {
                    case PolygonProperty.Enabled:
                        polygon.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case PolygonProperty.IsTrigger:
                        polygon.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case PolygonProperty.Offset:
                        polygon.offset = _valueVar.GetValue(_vector2Value);
                        break;
                    case PolygonProperty.SharedMaterial:
                        polygon.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                        break;
                    case PolygonProperty.UsedByEffector:
                        polygon.usedByEffector = _valueVar.GetValue(_boolValue);
                        break;
                }

                // Same early return for polygon colliders.
                return;
            }

            // Reached only for Collider2D types outside the four tested above, such as capsule or
            // composite colliders.
            switch(_baseProperty)
            {
                case BaseProperty.Enabled:
                    target.enabled = _valueVar.GetValue(_boolValue);
                    break;
                case BaseProperty.IsTrigger:
                    target.isTrigger = _valueVar.GetValue(_boolValue);
                    break;
                case BaseProperty.Offset:
                    target.offset = _valueVar.GetValue(_vector2Value);
                    break;
                case BaseProperty.SharedMaterial:
                    target.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicsMaterial2D;
                    break;
                case BaseProperty.UsedByEffector:
                    target.usedByEffector = _valueVar.GetValue(_boolValue);
                    break;
            }
        }
        #endregion
    }
}

/*
 * Tests an axis-aligned Bounds, read through its Variable, against one of four targets: a point, a
 * second Bounds, a Collider's bounds, or the bounds that CalculateBounds gives for a GameObject's
 * transform. Each test has a contain form and an intersect form. Each Comparison case reads only
 * the inputs it needs, so the unused fields are never touched. A box counts as contained when its
 * min and max corners both are. Each negated case is the logical opposite of its positive case,
 * including when the collider or GameObject is missing: the positive form then returns false and
 * the negated form returns true.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates whether the specified Bounds contains or intersects a given 3D point, another Bounds, Collider or GameObject.
    /// </summary>
    [Help(Lang.EN, "Evaluates whether the specified Bounds contains or intersects a given 3D point, another Bounds, Collider or GameObject.")]
    [Help(Lang.ES, "Evalúa si un Bounds especificado contiene o intersecta a un punto 3D, a otro Bounds, a un Collider o al GameObject indicado.")]
    [AddComponentMenu("")]
    public sealed class BoundsCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Bounds _bounds;

        [SerializeField]
        private Variable _boundsVar;

        [SerializeField]
        private Comparison _comparison;

        [SerializeField]
        private Vector3 _point;

        [SerializeField]
        private Variable _pointVar;

        [SerializeField]
        private Bounds _other;

        [SerializeField]
        private Variable _otherVar;

        [SerializeField]
        private Collider _collider;

        [SerializeField]
        private Variable _colliderVar;

        [SerializeField]
        private GameObject _gameObject;

        [SerializeField]
        private Variable _gameObjectVar;

        // Internal enums

        public enum Comparison
        {
            ContainsPoint,
            DoesNotContainPoint,
            ContainsBounds,
            DoesNotContainBounds,
            ContainsCollider,
            DoesNotContainCollider,
            ContainsGameObject,
            DoesNotContainGameObject,
            IntersectsBounds,
            DoesNotIntersectBounds,
            IntersectsCollider,
            DoesNotIntersectCollider,
            IntersectsGameObject,
            DoesNotIntersectGameObject
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            // The Bounds is read once up front because every case needs it. The other inputs are
            // fetched inside their cases.
            Bounds bounds = _boundsVar.GetValue(_bounds);
            Bounds otherBounds;
            Collider collider;
            GameObject gameObject;

            switch (_comparison)
            {
                case Comparison.ContainsPoint:
                    return bounds.Contains(_pointVar.GetValue(_point));
                case Comparison.DoesNotContainPoint:
                    return !bounds.Contains(_pointVar.GetValue(_point));
                case Comparison.ContainsBounds:
                    otherBounds = _otherVar.GetValue(_other);
                    // For axis-aligned boxes, holding both the min and max corners means holding
                    // the whole box. Example: a box at the origin with size 4 (min -2, max 2)
                    // contains min (-1,-1,-1) and max (1,1,1), giving true. If the max were
                    // (3,1,1), the result would be false.
                    return bounds.Contains(otherBounds.min) && bounds.Contains(otherBounds.max);
                case Comparison.DoesNotContainBounds:
                    otherBounds = _otherVar.GetValue(_other);
                    // By De Morgan's law this is exactly the negation of ContainsBounds.
                    return !bounds.Contains(otherBounds.min) || !bounds.Contains(otherBounds.max);
                case Comparison.ContainsCollider:
                    collider = _colliderVar.GetComponent<Collider>(_collider);

                    // A missing collider fails the positive test.
                    if (collider == null)
                    {
                        return false;
                    }

                    otherBounds = collider.bounds;
                    return bounds.Contains(otherBounds.min) && bounds.Contains(otherBounds.max);
                case Comparison.DoesNotContainCollider:
                    collider = _colliderVar.GetComponent<Collider>(_collider);

                    if (collider == null)
                    {
                        // The negated test returns true for a missing collider, so it stays the
                        // opposite of ContainsCollider even with no target.
                        return true;
                    }

                    otherBounds = collider.bounds;
                    return !bounds.Contains(otherBounds.min) || !bounds.Contains(otherBounds.max);
                case Comparison.ContainsGameObject:
                    gameObject = _gameObjectVar.GetValue(_gameObject) as GameObject;

                    if (gameObject == null)
                    {
                        return false;
                    }

                    // The GameObject's box is whatever CalculateBounds returns for its transform,
                    // and it is tested by the same two-corner rule.
                    otherBounds = gameObject.transform.CalculateBounds();
                    return bounds.Contains(otherBounds.min) && bounds.Contains(otherBounds.max);
                case Comparison.DoesNotContainGameObject:
                    gameObject = _gameObjectVar.GetValue(_gameObject) as GameObject;

                    if (gameObject == null)
                    {
                        // As with the collider case, a missing GameObject counts as not contained.
                        return true;
                    }

                    otherBounds = gameObject.transform.CalculateBounds();
                    return !bounds.Contains(otherBounds.min) || !bounds.Contains(otherBounds.max);
                case Comparison.IntersectsBounds:
                    // Intersects needs only some overlap, so any box that Contains holds also
                    // passes here, but not the other way round.
                    return bounds.Intersects(_otherVar.GetValue(_other));
                case Comparison.DoesNotIntersectBounds:
                    return !bounds.Intersects(_otherVar.GetValue(_other));
                case Comparison.IntersectsCollider:
                    collider = _colliderVar.GetComponent<Collider>(_collider);

                    if (collider == null)
                    {
                        return false;
                    }

                    return bounds.Intersects(collider.bounds);
                case Comparison.DoesNotIntersectCollider:
                    collider = _colliderVar.GetComponent<Collider>(_collider);

                    if (collider == null)
                    {
                        // Returning true keeps this case the opposite of IntersectsCollider when
                        // no collider is found.
                        return true;
                    }

                    return !bounds.Intersects(collider.bounds);
                case Comparison.IntersectsGameObject:
                    gameObject = _gameObjectVar.GetValue(_gameObject) as GameObject;

                    if (gameObject == null)
                    {
                        return false;
                    }

                    return bounds.Intersects(gameObject.transform.CalculateBounds());
                case Comparison.DoesNotIntersectGameObject:
                    gameObject = _gameObjectVar.GetValue(_gameObject) as GameObject;

                    if (gameObject == null)
                    {
                        return true;
                    }

                    return !bounds.Intersects(gameObject.transform.CalculateBounds());
            }

            // Reached only for a Comparison value outside the listed cases.
            return false;
        }
    }
}

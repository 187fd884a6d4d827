/*
 * Tests a Collider2D, read through its Variable, in one of two ways: whether it is in contact with
 * a second Collider2D, or whether it covers a 2D point. Contact is read through IsTouching, and
 * point coverage through OverlapPoint.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates the collision state of specified Collider2D component.
    /// </summary>
    [Help(Lang.EN, "Evaluates the collision state of specified Collider2D component.")]
    [Help(Lang.ES, "Evalúa el estado de colisión del componente Collider2D especificado.")]
    [AddComponentMenu("")]
    public sealed class Collider2DCondition : Condition
    {
        //Serialzed fields

        [SerializeField]
        private Collider2D _collider2d;

        [SerializeField]
        private Variable _collider2dVar;

        [SerializeField]
        private Comparison _comparison;

        [SerializeField]
        private Collider2D _otherCollider2d;

        [SerializeField]
        private Variable _otherCollider2dVar;

        [SerializeField]
        private Vector2 _point;

        [SerializeField]
        private Variable _pointVar;

        // Internal enums

        public enum Comparison
        {
            IsTouching,
            IsNotTouching,
            Overlaps,
            DoesNotOverlap
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            Collider2D collider2d = _collider2dVar.GetComponent<Collider2D>(_collider2d);

            // Without the main collider every comparison is false, the negated ones included.
            if (collider2d == null)
            {
                return false;
            }

            switch (_comparison)
            {
                case Comparison.IsTouching:
                case Comparison.IsNotTouching:
                    Collider2D collider2dOther = _otherCollider2dVar.GetComponent<Collider2D>(_otherCollider2d);

                    // Unlike the negated cases in BoundsCondition, a missing other collider makes
                    // IsNotTouching false as well as IsTouching.
                    if (collider2dOther == null)
                    {
                        return false;
                    }

                    // The inner switch reuses _comparison to split the two touching cases after
                    // their shared lookup of the other collider.
                    switch (_comparison)
                    {
                        case Comparison.IsTouching:
                            // IsTouching reflects contacts from the last physics step, so a move
                            // made this frame shows up only after the next simulation step.
                            return collider2d.IsTouching(collider2dOther);

                        case Comparison.IsNotTouching:
                            return !collider2d.IsTouching(collider2dOther);
                    }

                    // Both inner cases return, so this break only matters for control flow and
                    // leads to the final false.
                    break;
                case Comparison.Overlaps:
                    // The point is given in world space.
                    return collider2d.OverlapPoint(_pointVar.GetValue(_point));
                case Comparison.DoesNotOverlap:
                    return !collider2d.OverlapPoint(_pointVar.GetValue(_point));
            }

            return false;
        }
    }
}

/*
 * Tests the angle in degrees between a chosen local direction of one transform and the line from
 * that transform to a second one, comparing it with a number. Each input is read through its
 * paired Variable, which is passed the serialized field as its argument.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates the angle between two objects.
    /// </summary>
    [Help(Lang.EN, "Evaluates the angle between two objects.")]
    [Help(Lang.ES, "Evalúa el ángulo entre dos objetos.")]
    [AddComponentMenu("")]
    public sealed class AngleCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Transform _t1;

        [SerializeField]
        private Variable _t1Var;

        [SerializeField]
        private Direction _direction = Direction.Forward;

        [SerializeField]
        private Variable _directionVar;

        [SerializeField]
        private Transform _t2;

        [SerializeField]
        private Variable _t2Var;

        [SerializeField]
        private float _floatValue;

        [SerializeField]
        private Variable _floatValueVar;

        [SerializeField]
        private Comparison _comparison;

        // Internal enums

        public enum Comparison
        {
            IsEqualTo, IsNotEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo, IsLessThan, IsLessThanOrEqualTo
        }

        // Protected methods

        protected override void OnReset()
        {
            // A fresh component defaults the first transform to its own, so the angle is measured
            // from this object.
            _t1 = gameObject.GetComponent<Transform>();
        }

        protected override bool OnEvaluate()
        {
            Transform t1 = _t1Var.GetComponent<Transform>(_t1);
            Transform t2 = _t2Var.GetComponent<Transform>(_t2);

            // A missing transform makes every comparison false, IsNotEqualTo included.
            if (t1 == null || t2 == null)
            {
                return false;
            }

            Direction direction = (Direction)_directionVar.GetValue(_direction);
            // Vector3.Angle is unsigned and runs from 0 to 180, so left and right give the same
            // value. Example: with Forward, a target straight behind gives 180 and one directly to
            // the side gives 90.
            float angle = Vector3.Angle(t2.position - t1.position, t1.GetDirection(direction));
            float floatValue = _floatValueVar.GetValue(_floatValue);

            switch (_comparison)
            {
                case Comparison.IsEqualTo:
                    // Mathf.Approximately compares with a small tolerance, because an angle
                    // computed from positions rarely lands on an exact float.
                    return Mathf.Approximately(angle, floatValue);
                case Comparison.IsNotEqualTo:
                    return !Mathf.Approximately(angle, floatValue);
                case Comparison.IsGreaterThan:
                    return angle > floatValue;
                case Comparison.IsGreaterThanOrEqualTo:
                    return angle >= floatValue;
                case Comparison.IsLessThan:
                    return angle < floatValue;
                case Comparison.IsLessThanOrEqualTo:
                    return angle <= floatValue;
            }

            // Reached only for a Comparison value outside the listed cases.
            return false;
        }
    }
}

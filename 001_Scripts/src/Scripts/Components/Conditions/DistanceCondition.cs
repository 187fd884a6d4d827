/*
 * Measures the straight-line world distance between two endpoints and compares it with a number.
 * Each endpoint is either a Transform's position or a fixed Vector3, chosen by its own
 * ReferenceType. Both endpoints are resolved before Vector3.Distance runs. The number is read
 * through its Variable only after both endpoints exist.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates the distance between two points / objects.
    /// </summary>
    [Help(Lang.EN, "Evaluates the distance between two points / objects.")]
    [Help(Lang.ES, "Evalúa la distancia entre dos puntos / objetos.")]
    [AddComponentMenu("")]
    public sealed class DistanceCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private ReferenceType _type1;

        [SerializeField]
        private Transform _t1;

        [SerializeField]
        private Variable _t1Var;

        [SerializeField]
        private Vector3 _p1;

        [SerializeField]
        private Variable _p1Var;

        [SerializeField]
        private ReferenceType _type2;

        [SerializeField]
        private Transform _t2;

        [SerializeField]
        private Variable _t2Var;

        [SerializeField]
        private Vector3 _p2;

        [SerializeField]
        private Variable _p2Var;

        [SerializeField]
        private float _floatValue;

        [SerializeField]
        private Variable _floatValueVar;

        [SerializeField]
        private Comparison _comparison;

        // Internal enums

        public enum ReferenceType
        {
            Transform, Point
        }

        public enum Comparison
        {
            IsEqualTo, IsNotEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo, IsLessThan, IsLessThanOrEqualTo
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            // Starts at the origin. This value is kept only if _type1 holds a value outside the
            // enum.
            Vector3 point1 = Vector3.zero;

            switch (_type1)
            {
                case ReferenceType.Transform:
                    Transform t1 = _t1Var.GetComponent<Transform>(_t1);

                    // A missing transform ends evaluation with false before the second endpoint is
                    // read.
                    if (t1 == null)
                    {
                        return false;
                    }

                    point1 = t1.position;
                    break;
                case ReferenceType.Point:
                    // A Point endpoint cannot be missing, so it needs no null check.
                    point1 = _p1Var.GetValue(_p1);
                    break;
            }

            Vector3 point2 = Vector3.zero;

            switch (_type2)
            {
                case ReferenceType.Transform:
                    Transform t2 = _t2Var.GetComponent<Transform>(_t2);

                    if (t2 == null)
                    {
                        // Same rule for the second endpoint: a missing transform makes the whole
                        // condition false, whatever the comparison.
                        return false;
                    }

                    point2 = t2.position;
                    break;
                case ReferenceType.Point:
                    point2 = _p2Var.GetValue(_p2);
                    break;
            }

            // Example: (0,0,0) and (3,4,0) are 5 apart. Against the number 5, IsLessThanOrEqualTo
            // gives true and IsLessThan gives false.
            float distance = Vector3.Distance(point1, point2);
            float floatValue = _floatValueVar.GetValue(_floatValue);

            switch (_comparison)
            {
                case Comparison.IsEqualTo:
                    // Mathf.Approximately allows a small tolerance, so a computed distance can
                    // match a typed value.
                    return Mathf.Approximately(distance, floatValue);
                case Comparison.IsNotEqualTo:
                    return !Mathf.Approximately(distance, floatValue);
                case Comparison.IsGreaterThan:
                    return distance > floatValue;
                case Comparison.IsGreaterThanOrEqualTo:
                    return distance >= floatValue;
                case Comparison.IsLessThan:
                    return distance < floatValue;
                case Comparison.IsLessThanOrEqualTo:
                    return distance <= floatValue;
            }

            // Reached only for a Comparison value outside the listed cases.
            return false;
        }
    }
}

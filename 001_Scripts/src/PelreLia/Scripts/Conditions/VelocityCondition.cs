/*
 * Reads the current velocity of one chosen component (Animator, Camera, CharacterController,
 * NavMeshAgent, NavMeshObstacle, Rigidbody or Rigidbody2D) and tests it against a configured
 * value. OnEvaluate first resolves the component named by _targetType from its own Variable and
 * directly assigned reference, then copies that component's velocity into a Vector3. It then
 * either compares the speed with a float using one of six operators or compares the whole vector
 * for equality. A component that resolves to null leaves the velocity at zero instead of failing
 * the condition.
 */
using PelreLia;
using System;
using UnityEngine;
using UnityEngine.AI;

namespace PelreLia {
    /// <summary>
    /// Evaluates the velocity of a specified Rigidbody.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Evaluates the velocity of a specified Rigidbody.")]
    [Help("es", "Evalúa la velocidad del Rigidbody especificado.")]
    public sealed class VelocityCondition : Condition {
        /// <summary>
        /// Selects which of the seven reference/Variable field pairs below OnEvaluate reads; the
        /// other pairs are ignored.
        /// </summary>
        public enum TargetType {
            Animator,
            Camera,
            CharacterController,
            NavMeshAgent,
            NavMeshObstacle,
            Rigidbody,
            Rigidbody2D
        }

        /// <summary>
        /// Magnitude compares the speed as a float; Vector compares the velocity itself, as a
        /// Vector2 for Rigidbody2D and as a Vector3 for every other target.
        /// </summary>
        public enum ValueType {
            Magnitude,
            Vector
        }

        /// <summary>
        /// Used only when _valueType is Magnitude. The two equality cases use Mathf.Approximately,
        /// while the ordering cases compare exactly.
        /// </summary>
        public enum MagnitudeComparison {
            IsEqualTo,
            IsNotEqualTo,
            IsGreaterThan,
            IsGreaterThanOrEqualTo,
            IsLessThan,
            IsLessThanOrEqualTo
        }

        /// <summary>
        /// Used only when _valueType is Vector, and relies on Unity's vector == and != operators.
        /// </summary>
        public enum VectorComparison {
            IsEqualTo,
            IsNotEqualTo
        }

        /// <summary>
        /// Defaults to Rigidbody, so a fresh component reads _rb and _rbVar.
        /// </summary>
        [SerializeField]
        private TargetType _targetType = TargetType.Rigidbody;

        [SerializeField]
        private Animator _animator;

        [SerializeField]
        private Variable _animatorVar;

        [SerializeField]
        private Camera _camera;

        [SerializeField]
        private Variable _cameraVar;

        [SerializeField]
        private CharacterController _cc;

        [SerializeField]
        private Variable _ccVar;

        [SerializeField]
        private NavMeshAgent _nma;

        [SerializeField]
        private Variable _nmaVar;

        [SerializeField]
        private NavMeshObstacle _nmo;

        [SerializeField]
        private Variable _nmoVar;

        [SerializeField]
        private Rigidbody _rb;

        [SerializeField]
        private Variable _rbVar;

        [SerializeField]
        private Rigidbody2D _rb2;

        [SerializeField]
        private Variable _rb2Var;

        [SerializeField]
        private ValueType _valueType;

        [SerializeField]
        private MagnitudeComparison _magnitudeComparison;

        /// <summary>
        /// Compared with the speed only in Magnitude mode, after passing through
        /// _floatValueVar.GetValue.
        /// </summary>
        [SerializeField]
        private float _floatValue;

        [SerializeField]
        private Variable _floatValueVar;

        [SerializeField]
        private VectorComparison _vectorComparison;

        /// <summary>
        /// Read only for a Vector comparison when the target is Rigidbody2D.
        /// </summary>
        [SerializeField]
        private Vector2 _v2Value;

        [SerializeField]
        private Variable _v2ValueVar;

        /// <summary>
        /// Read for a Vector comparison with every target other than Rigidbody2D.
        /// </summary>
        [SerializeField]
        private Vector3 _v3Value;

        [SerializeField]
        private Variable _v3ValueVar;

        protected override bool OnEvaluate() {
            // Starts at zero and stays zero when the chosen component is null, so a missing target
            // looks stationary: with IsLessThan and a value of 0.5 the condition returns true.
            Vector3 velocity = Vector3.zero;

            switch (_targetType) {
                case TargetType.Animator:
                    // The component comes from _animatorVar.GetComponent with the directly
                    // assigned _animator passed in; each case below follows the same pattern with
                    // its own field pair.
                    Animator animator = _animatorVar.GetComponent<Animator>(_animator);

                    if (animator != null) {
                        velocity = animator.velocity;
                    }
                    break;
                case TargetType.Camera:
                    Camera camera = _cameraVar.GetComponent<Camera>(_camera);

                    if (camera != null) {
                        velocity = camera.velocity;
                    }
                    break;
                case TargetType.CharacterController:
                    CharacterController cc = _ccVar.GetComponent<CharacterController>(_cc);

                    if (cc != null) {
                        velocity = cc.velocity;
                    }
                    break;
                case TargetType.NavMeshAgent:
                    NavMeshAgent nma = _nmaVar.GetComponent<NavMeshAgent>(_nma);

                    if (nma != null) {
                        velocity = nma.velocity;
                    }
                    break;
                case TargetType.NavMeshObstacle:
                    NavMeshObstacle nmo = _nmoVar.GetComponent<NavMeshObstacle>(_nmo);

                    if (nmo != null) {
                        velocity = nmo.velocity;
                    }
                    break;
                case TargetType.Rigidbody:
                    Rigidbody rb = _rbVar.GetComponent<Rigidbody>(_rb);

                    if (rb != null) {
                        velocity = rb.velocity;
                    }
                    break;
                case TargetType.Rigidbody2D:
                    Rigidbody2D rb2 = _rb2Var.GetComponent<Rigidbody2D>(_rb2);

                    if (rb2 != null) {
                        // Rigidbody2D.velocity is a Vector2, and the implicit conversion stores it
                        // with z set to 0.
                        velocity = rb2.velocity;
                    }
                    break;
            }

            switch(_valueType) {
                case ValueType.Magnitude: {
                        // Length of the velocity: a velocity of (3, 4, 0) gives 5.
                        float value = velocity.magnitude;
                        float compareValue = _floatValueVar.GetValue(_floatValue);

                        switch(_magnitudeComparison) {
                            // Mathf.Approximately absorbs float rounding, so a computed speed of
                            // 2.0000001 still counts as equal to 2.
                            case MagnitudeComparison.IsEqualTo: return Mathf.Approximately(value, compareValue);
                            case MagnitudeComparison.IsNotEqualTo: return !Mathf.Approximately(value, compareValue);
                            case MagnitudeComparison.IsGreaterThan: return value > compareValue;
                            case MagnitudeComparison.IsGreaterThanOrEqualTo: return value >= compareValue;
                            case MagnitudeComparison.IsLessThan: return value < compareValue;
                            case MagnitudeComparison.IsLessThanOrEqualTo: return value <= compareValue;
                        }
                    }
                    break;
                case ValueType.Vector:
                    // A Rigidbody2D velocity was widened to Vector3 above, so it is cast back to
                    // Vector2 here, dropping the zero z, and compared with the Vector2 setting.
                    if(_targetType == TargetType.Rigidbody2D) {
                        Vector2 compareValue = _v2ValueVar.GetValue(_v2Value);

                        switch (_vectorComparison) {
                            // Unity's Vector2 == treats vectors whose difference is tiny as equal,
                            // not only exact matches.
                            case VectorComparison.IsEqualTo: return compareValue == (Vector2) velocity;
                            case VectorComparison.IsNotEqualTo: return compareValue != (Vector2) velocity;
                        }
                    } else {
                        Vector3 compareValue = _v3ValueVar.GetValue(_v3Value);

                        switch (_vectorComparison) {
                            case VectorComparison.IsEqualTo: return compareValue == velocity;
                            case VectorComparison.IsNotEqualTo: return compareValue != velocity;
                        }
                    }
                    break;
            }
            // Reached only when an enum field holds a value that none of the cases name.
            return false;
        }
    }
}

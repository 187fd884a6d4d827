/*
 * Compares the current value of a Variable with a literal or with a second Variable, choosing the
 * comparison by the variable's data type. OnEvaluate follows an indirect variable to its target,
 * then switches on dataType: each type reads its own literal field through _valueVar.GetValue and
 * applies one of four comparison enums, which are the full ordering set for integers and floats, a
 * larger set for strings, presence tests for objects and plain equality for the rest. Enums are
 * compared as integers and must also be of the same enum type. VariableValueCondition derives from
 * this abstract class without adding members.
 */
using PelreLia;
using System;
using UnityEngine;

namespace PelreLia {
    /// <summary>
    /// Evaluates the value of the specified variable.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Evaluates the value of the specified variable.")]
    [Help("es", "Evalúa el valor de la variable especificada.")]
    public abstract class ValueCondition : Condition {
        /// <summary>
        /// Full ordering set, read only for Integer and Float variables.
        /// </summary>
        public enum Comparison {
            IsEqualTo,
            IsNotEqualTo,
            IsGreaterThan,
            IsGreaterThanOrEqualTo,
            IsLessThan,
            IsLessThanOrEqualTo
        }

        /// <summary>
        /// Read only for String variables. The ordering cases use String.CompareTo, which is
        /// culture-aware and does not consult _caseSensitive, and the substring and emptiness cases
        /// do not consult it either.
        /// </summary>
        public enum StringComparison {
            IsEqualTo,
            IsNotEqualTo,
            IsGreaterThan,
            IsGreaterThanOrEqualTo,
            IsLessThan,
            IsLessThanOrEqualTo,
            Contains,
            StartsWith,
            EndsWith,
            IsEmpty,
            IsNotEmpty
        }

        /// <summary>
        /// Read for every type that supports only equality: Tag, Layer, Boolean, Toggle, Vector2,
        /// Vector3, Vector4, Rect, Color, Enum, Bounds and Quaternion.
        /// </summary>
        public enum EqualComparison {
            IsEqualTo,
            IsNotEqualTo
        }

        /// <summary>
        /// Read only for Object variables; IsNone and IsNotNone ignore the comparison value
        /// entirely.
        /// </summary>
        public enum ObjectComparison {
            IsEqualTo,
            IsNotEqualTo,
            IsNone,
            IsNotNone
        }

        /// <summary>
        /// Case sensitive string comparisons.
        /// </summary>
        [SerializeField]
        private bool _caseSensitive = true;

        /// <summary>
        /// The variable under test; when it is null the condition is false for every setting.
        /// </summary>
        [SerializeField]
        private Variable _variable;

        /// <summary>
        /// Read for Integer and Float variables; for those types the other comparison fields are
        /// ignored.
        /// </summary>
        [SerializeField]
        private Comparison _comparison;

        [SerializeField]
        private EqualComparison _equalComparison;

        [SerializeField]
        private ObjectComparison _objectComparison;

        [SerializeField]
        private StringComparison _stringComparison;

        /// <summary>
        /// Literal shared by String and Tag variables.
        /// </summary>
        [SerializeField]
        private string _stringValue;

        /// <summary>
        /// Literal shared by Integer and Layer variables.
        /// </summary>
        [SerializeField]
        private int _intValue;

        [SerializeField]
        private float _floatValue;

        /// <summary>
        /// Literal shared by Boolean and Toggle variables.
        /// </summary>
        [SerializeField]
        private bool _boolValue;

        [SerializeField]
        private Rect _rectValue;

        [SerializeField]
        private Vector2 _vector2Value;

        [SerializeField]
        private Vector3 _vector3Value;

        [SerializeField]
        private Color _colorValue;

        /// <summary>
        /// Literal for Object variables, unused when the variable's type is Variable or Parameter.
        /// </summary>
        [SerializeField]
        private UnityEngine.Object _objectValue;

        /// <summary>
        /// Enum literal stored as its integer value; read only when _valueVar is null.
        /// </summary>
        [SerializeField]
        private int _enumIntValue;

        [SerializeField]
        private Bounds _boundsValue;

        [SerializeField]
        private Quaternion _quaternionValue;

        [SerializeField]
        private Vector4 _vector4Value;

        /// <summary>
        /// Supplies the comparison value instead of the literal field for each type; for Object
        /// variables that hold a Variable or Parameter, this reference itself is what gets
        /// compared.
        /// </summary>
        [SerializeField]
        private Variable _valueVar;

        protected override bool OnEvaluate() {
            if (_variable == null) {
                return false;
            }

            // An indirect variable is replaced by the variable it points at, so the test runs on
            // the target's value; a null target is caught just below.
            Variable variable = _variable.isIndirect ? _variable.indirection : _variable;

            if (variable == null) {
                return false;
            }
            // Data types without a case fall through to the final return false.
            switch (variable.dataType) {
                case DataType.String: {
                        string value = _valueVar.GetValue(_stringValue);

                        switch (_stringComparison) {
                            // Only the two equality cases honor _caseSensitive: with it off,
                            // "Door" equals "door" under OrdinalIgnoreCase. The static
                            // String.Equals also accepts null on either side.
                            case StringComparison.IsEqualTo: return String.Equals(variable.stringValue, value, _caseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase);
                            case StringComparison.IsNotEqualTo: return !String.Equals(variable.stringValue, value, _caseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase);
                            // CompareTo orders the strings: "apple" against "banana" gives a
                            // negative result, so IsLessThan is true and IsGreaterThan is false.
                            case StringComparison.IsGreaterThan: return variable.stringValue.CompareTo(value) > 0;
                            case StringComparison.IsGreaterThanOrEqualTo: return variable.stringValue.CompareTo(value) >= 0;
                            case StringComparison.IsLessThan: return variable.stringValue.CompareTo(value) < 0;
                            case StringComparison.IsLessThanOrEqualTo: return variable.stringValue.CompareTo(value) <= 0;
                            case StringComparison.Contains: return variable.stringValue.Contains(value);
                            case StringComparison.StartsWith: return variable.stringValue.StartsWith(value);
                            case StringComparison.EndsWith: return variable.stringValue.EndsWith(value);
                            // Empty means zero length only; a string of spaces counts as not
                            // empty.
                            case StringComparison.IsEmpty: return variable.stringValue.Length == 0;
                            case StringComparison.IsNotEmpty: return variable.stringValue.Length > 0;
                        }
                    }
                    break;
                case DataType.Tag: {
                        string value = _valueVar.GetValue(_stringValue);

                        switch (_equalComparison) {
                            // Tags ignore _caseSensitive and match when the culture-aware
                            // CompareTo returns 0, unlike the ordinal equality used for strings.
                            case EqualComparison.IsEqualTo: return variable.stringValue.CompareTo(value) == 0;
                            case EqualComparison.IsNotEqualTo: return variable.stringValue.CompareTo(value) != 0;
                        }
                    }
                    break;
                case DataType.Integer: {
                        int value = _valueVar.GetValue(_intValue);

                        switch (_comparison) {
                            case Comparison.IsEqualTo: return variable.intValue == value;
                            case Comparison.IsNotEqualTo: return variable.intValue != value;
                            case Comparison.IsGreaterThan: return variable.intValue > value;
                            case Comparison.IsGreaterThanOrEqualTo: return variable.intValue >= value;
                            case Comparison.IsLessThan: return variable.intValue < value;
                            case Comparison.IsLessThanOrEqualTo: return variable.intValue <= value;
                        }
                    }
                    break;
                case DataType.Layer: {
                        int value = _valueVar.GetValue(_intValue);

                        switch (_equalComparison) {
                            // Layers are compared by their integer index.
                            case EqualComparison.IsEqualTo: return variable.intValue == value;
                            case EqualComparison.IsNotEqualTo: return variable.intValue != value;
                        }
                    }
                    break;
                case DataType.Float: {
                        float value = _valueVar.GetValue(_floatValue);

                        switch (_comparison) {
                            // Floats compare exactly here, with no Mathf.Approximately tolerance,
                            // so values that differ only in their last bits are not equal.
                            case Comparison.IsEqualTo: return variable.floatValue == value;
                            case Comparison.IsNotEqualTo: return variable.floatValue != value;
                            case Comparison.IsGreaterThan: return variable.floatValue > value;
                            case Comparison.IsGreaterThanOrEqualTo: return variable.floatValue >= value;
                            case Comparison.IsLessThan: return variable.floatValue < value;
                            case Comparison.IsLessThanOrEqualTo: return variable.floatValue <= value;
                        }
                    }
                    break;
                case DataType.Boolean:
                case DataType.Toggle: {
                        // Boolean and Toggle share this branch and the same literal.
                        bool value = _valueVar.GetValue(_boolValue);

                        switch (_equalComparison) {
                            case EqualComparison.IsEqualTo: return variable.boolValue == value;
                            case EqualComparison.IsNotEqualTo: return variable.boolValue != value;
                        }
                    }
                    break;
                case DataType.Vector2: {
                        Vector2 value = _valueVar.GetValue(_vector2Value);

                        switch (_equalComparison) {
                            // Unity's Vector2 == treats vectors within a tiny distance of each
                            // other as equal; the Vector3 and Vector4 cases below behave the same
                            // way.
                            case EqualComparison.IsEqualTo: return variable.vector2Value == value;
                            case EqualComparison.IsNotEqualTo: return variable.vector2Value != value;
                        }
                    }
                    break;
                case DataType.Vector3: {
                        Vector3 value = _valueVar.GetValue(_vector3Value);

                        switch (_equalComparison) {
                            case EqualComparison.IsEqualTo: return variable.vector3Value == value;
                            case EqualComparison.IsNotEqualTo: return variable.vector3Value != value;
                        }
                    }
                    break;
                case DataType.Rect: {
                        Rect value = _valueVar.GetValue(_rectValue);

                        switch (_equalComparison) {
                            case EqualComparison.IsEqualTo: return variable.rectValue == value;
                            case EqualComparison.IsNotEqualTo: return variable.rectValue != value;
                        }
                    }
                    break;
                case DataType.Color: {
                        Color value = _valueVar.GetValue(_colorValue);

                        switch (_equalComparison) {
                            case EqualComparison.IsEqualTo: return variable.colorValue == value;
                            case EqualComparison.IsNotEqualTo: return variable.colorValue != value;
                        }
                    }
                    break;
                case DataType.Object: {
                        // When the variable stores a Variable or Parameter, the held reference is
                        // compared with the _valueVar object itself, not with the value _valueVar
                        // resolves to.
                        bool isVariable = variable.type == typeof(Variable) || variable.type == typeof(Parameter);

                        switch (_objectComparison) {
                            case ObjectComparison.IsEqualTo:
                                if (isVariable) {
                                    return variable.objectValue == _valueVar;
                                }
                                return variable.objectValue == _valueVar.GetValue(_objectValue);
                            case ObjectComparison.IsNotEqualTo:
                                if (isVariable) {
                                    return variable.objectValue != _valueVar;
                                }
                                return variable.objectValue != _valueVar.GetValue(_objectValue);
                            case ObjectComparison.IsNone: return variable.objectValue == null;
                            case ObjectComparison.IsNotNone: return variable.objectValue != null;
                        }
                    }
                    break;
                case DataType.Enum: {
                        // enum values are treated as integers
                        int intEnumValue = 0;
                        bool sameEnumType = true;

                        if (_valueVar == null) {
                            intEnumValue = _enumIntValue;
                        } else {
                            // With a comparison variable, both variables must carry the same enum
                            // type before their values count as equal.
                            sameEnumType = variable.type == _valueVar.type;
                            intEnumValue = Convert.ToInt32(_valueVar.enumValue);
                        }

                        switch (_equalComparison) {
                            // Mismatched enum types make IsEqualTo false and IsNotEqualTo true
                            // whatever the numbers: two different enums both at value 2 are not
                            // equal.
                            case EqualComparison.IsEqualTo: return sameEnumType && Convert.ToInt32(variable.enumValue) == intEnumValue;
                            case EqualComparison.IsNotEqualTo: return !sameEnumType || Convert.ToInt32(variable.enumValue) != intEnumValue;
                        }
                    }
                    break;
                case DataType.Bounds: {
                        Bounds value = _valueVar.GetValue(_boundsValue);

                        switch (_equalComparison) {
                            // Unity's Bounds == compares center and extents, each with the
                            // tolerant vector equality.
                            case EqualComparison.IsEqualTo: return variable.boundsValue == value;
                            case EqualComparison.IsNotEqualTo: return variable.boundsValue != value;
                        }
                    }
                    break;
                case DataType.Quaternion: {
                        Quaternion value = _valueVar.GetValue(_quaternionValue);

                        switch (_equalComparison) {
                            // Unity's Quaternion == compares through the dot product, so nearly
                            // identical rotations count as equal.
                            case EqualComparison.IsEqualTo: return variable.quaternionValue == value;
                            case EqualComparison.IsNotEqualTo: return variable.quaternionValue != value;
                        }
                    }
                    break;
                case DataType.Vector4: {
                        Vector4 value = _valueVar.GetValue(_vector4Value);

                        switch (_equalComparison) {
                            case EqualComparison.IsEqualTo: return variable.vector4Value == value;
                            case EqualComparison.IsNotEqualTo: return variable.vector4Value != value;
                        }
                    }
                    break;
            }
            // Reached for data types without a case or for a comparison value that none of the
            // cases name.
            return false;
        }
    }
}

/*
 * Abstract action that holds one serialized inline value for every supported type, plus an
 * optional Variable binding, _valueVar. Each typed getter passes its own inline field to
 * _valueVar.GetValue, so one binding serves every type and the subclass picks which getter it
 * reads. OnReset refills all inline fields from the overridable GetDefault methods, which
 * subclasses override to change starting values. GetDataType reports the bound variable's type or
 * the caller's default.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    public abstract class ValueAction : Action
    {
        public string stringValue
        {
            get
            {
                return _valueVar.GetValue(_stringValue);
            }
        }

        public int intValue
        {
            get
            {
                return _valueVar.GetValue(_intValue);
            }
        }

        public float floatValue
        {
            get
            {
                return _valueVar.GetValue(_floatValue);
            }
        }

        public bool boolValue
        {
            get
            {
                return _valueVar.GetValue(_boolValue);
            }
        }

        public Rect rectValue
        {
            get
            {
                return _valueVar.GetValue(_rectValue);
            }
        }

        public Vector2 vector2Value
        {
            get
            {
                return _valueVar.GetValue(_vector2Value);
            }
        }

        public Vector3 vector3Value
        {
            get { return _valueVar.GetValue(_vector3Value); }
        }

        public Color colorValue
        {
            get { return _valueVar.GetValue(_colorValue); }
        }

        public UnityEngine.Object objectValue
        {
            get { return _valueVar.GetValue(_objectValue); }
        }

        /// <summary>
        /// Fills every inline field in one pass, whichever getter the subclass actually reads.
        /// </summary>
        protected override void OnReset()
        {
            _stringValue = GetDefaultStringValue();
            _intValue = GetDefaultIntValue();
            _floatValue = GetDefaultFloatValue();
            _boolValue = GetDefaultBoolValue();
            _vector2Value = GetDefaultVector2Value();
            _vector3Value = GetDefaultVector3Value();
            _rectValue = GetDefaultRectValue();
            _colorValue = GetDefaultColorValue();
            _objectValue = GetDefaultObjectValue();
            // The default enum is stored as its integer value. Convert.ToInt32 throws
            // OverflowException for an enum member whose value lies outside the int range, such as
            // a large ulong-backed value.
            _enumIntValue = Convert.ToInt32(GetDefaultEnumValue());
            _animationCurveValue = GetDefaultAnimationCurveValue();
            _boundsValue = GetDefaultBoundsValue();
            _quaternionValue = GetDefaultQuaternionValue();
            _vector4Value = GetDefaultVector4Value();
        }

        public int enumIntValue
        {
            // Unlike the other getters, this one checks the binding itself. With a variable it
            // converts the variable's enumValue to int; otherwise it returns the stored integer.
            get { return _valueVar != null ? Convert.ToInt32(_valueVar.enumValue) : _enumIntValue; }
        }

        public AnimationCurve animationCurveValue
        {
            get { return _valueVar.GetValue(_animationCurveValue); }
        }

        public Bounds boundsValue
        {
            get { return _valueVar.GetValue(_boundsValue); }
        }

        public Quaternion quaternionValue
        {
            get { return _valueVar.GetValue(_quaternionValue); }
        }

        public Vector4 vector4Value
        {
            get { return _valueVar.GetValue(_vector4Value); }
        }

        /// <summary>
        /// Exposes the binding itself, which is null by default.
        /// </summary>
        public Variable valueVar
        {
            get { return _valueVar; }
        }

        protected virtual string GetDefaultStringValue()
        {
            return "";
        }

        protected virtual int GetDefaultIntValue()
        {
            return 0;
        }

        protected virtual float GetDefaultFloatValue()
        {
            return 0.0f;
        }

        protected virtual bool GetDefaultBoolValue()
        {
            return false;
        }

        protected virtual Vector2 GetDefaultVector2Value()
        {
            return Vector2.zero;
        }

        protected virtual Vector3 GetDefaultVector3Value()
        {
            return Vector3.zero;
        }

        protected virtual Rect GetDefaultRectValue()
        {
            return RectExt.zero;
        }

        protected virtual Color GetDefaultColorValue()
        {
            return Color.black;
        }

        protected virtual UnityEngine.Object GetDefaultObjectValue()
        {
            return null;
        }

        protected virtual System.Enum GetDefaultEnumValue()
        {
            return None.None;
        }

        protected virtual AnimationCurve GetDefaultAnimationCurveValue()
        {
            // Returns a new curve on each call, so reset actions never share one AnimationCurve
            // instance.
            return new AnimationCurve();
        }

        protected virtual Bounds GetDefaultBoundsValue()
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }

        protected virtual Quaternion GetDefaultQuaternionValue()
        {
            return Quaternion.identity;
        }
        protected virtual Vector4 GetDefaultVector4Value()
        {
            return Vector4.zero;
        }

        /// <summary>
        /// Has no initializer, so it stays null until OnReset assigns GetDefaultStringValue, which
        /// returns an empty string unless overridden.
        /// </summary>
        [SerializeField]
        private string _stringValue;
        [SerializeField]
        private int _intValue = 0;
        [SerializeField]
        private float _floatValue = 0.0f;
        [SerializeField]
        private bool _boolValue = false;
        [SerializeField]
        private Rect _rectValue;
        [SerializeField]
        private Vector2 _vector2Value;
        [SerializeField]
        private Vector3 _vector3Value;
        [SerializeField]
        private Color _colorValue;
        [SerializeField]
        private UnityEngine.Object _objectValue = null;
        [SerializeField]
        private int _enumIntValue = 0;
        [SerializeField]
        private AnimationCurve _animationCurveValue;
        [SerializeField]
        private Bounds _boundsValue;
        [SerializeField]
        private Quaternion _quaternionValue;
        [SerializeField]
        private Vector4 _vector4Value;
        /// <summary>
        /// The variable each typed getter consults, with the matching inline field passed as the
        /// argument.
        /// </summary>
        [SerializeField]
        private Variable _valueVar = null;

        /// <summary>
        /// When bound, returns the variable's dataType; when unbound, returns defaultDataType, so
        /// the caller decides the type of an inline value.
        /// </summary>
        public DataType GetDataType(DataType defaultDataType)
        {
            return _valueVar != null ? _valueVar.dataType : defaultDataType;
        }
    }
}

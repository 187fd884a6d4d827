/*
 * Sets one public field or property, chosen by name, on a ScriptableObject through reflection.
 * OnExecute resolves the object and the member name from Variables or inspector fields. It prefers
 * a field of that name and falls back to a property, then picks which inherited ValueAction value
 * to write by mapping the member's type through DataTypeUtils.ToDataType. The static Execute
 * overloads offer the same write without an action instance. Each overload fixes a DataType and
 * uses GetField or GetProperty, which return a member only when its mapped DataType matches the
 * overload. Any missing object, name or matching member makes a call return without writing
 * anything.
 */
using UnityEngine;
using System;
using System.Reflection;

namespace PelreLia
{
    /// <summary>
    /// Hidden from the Add Component menu by the empty path; the Help attributes give the English
    /// and Spanish descriptions.
    /// </summary>
    [AddComponentMenu("")]
    [Help("es", "Modifica el valor de una propiedad del ScripableObject especificado usando Reflection.")]
    [Help("en", "Sets the value of the specified ScripableObject property using Reflection.")]
    public sealed class SetSOProperty : ValueAction
    {
        /// <summary>
        /// ScriptableObject assigned in the inspector; passed to VariableExt together with
        /// `_targetVar` to pick the object to modify.
        /// </summary>
        [SerializeField]
        private ScriptableObject _target;

        [SerializeField]
        private Variable _targetVar;

        /// <summary>
        /// Member name looked up by exact, case-sensitive name on the object's runtime type;
        /// `_propertyVar` is passed alongside it to VariableExt.
        /// </summary>
        [SerializeField]
        private string _property;

        [SerializeField]
        private Variable _propertyVar;

        /// <summary>
        /// Nothing is written when the object or name resolves to null, or when no member of that
        /// name exists. A found member whose type maps to no listed DataType is also left
        /// unchanged.
        /// </summary>
        protected override void OnExecute()
        {
            // The `as` cast turns any resolved object that is not a ScriptableObject into null, so
            // the action then stops.
            ScriptableObject scriptableObject = VariableExt.GetValue(this._targetVar, (UnityEngine.Object)this._target) as ScriptableObject;
            if (scriptableObject == null)
            {
                return;
            }

            string name = VariableExt.GetValue(this._propertyVar, this._property, null, null);
            if (name == null)
            {
                return;
            }

            // Type.GetField(string) finds only public fields, instance or static, so private
            // serialized fields are never reached by this lookup.
            FieldInfo field = scriptableObject.GetType().GetField(name);
            if (field != null)
            {
                Type fieldType = field.FieldType;
                // The member's own type decides which inherited value is written. For example, a
                // public int field maps to Integer and receives `intValue`, whatever value type
                // the inspector shows.
                switch (DataTypeUtils.ToDataType(fieldType))
                {
                case DataType.String:
                    field.SetValue(scriptableObject, this.stringValue);
                    break;
                case DataType.Integer:
                    field.SetValue(scriptableObject, this.intValue);
                    break;
                case DataType.Float:
                    field.SetValue(scriptableObject, this.floatValue);
                    break;
                case DataType.Boolean:
                    field.SetValue(scriptableObject, this.boolValue);
                    break;
                case DataType.Vector2:
                    field.SetValue(scriptableObject, this.vector2Value);
                    break;
                case DataType.Vector3:
                    field.SetValue(scriptableObject, this.vector3Value);
                    break;
                case DataType.Vector4:
                    field.SetValue(scriptableObject, this.vector4Value);
                    break;
                case DataType.Rect:
                    field.SetValue(scriptableObject, this.rectValue);
                    break;
                case DataType.Color:
                    field.SetValue(scriptableObject, this.colorValue);
                    break;
                case DataType.Object:
                    field.SetValue(scriptableObject, this.objectValue);
                    break;
                case DataType.Enum:
                    // Enum.ToObject builds a value of the field's exact enum type from
                    // `enumIntValue`: 2 becomes the member whose underlying value is 2, even if no
                    // named member has that value.
                    field.SetValue(scriptableObject, Enum.ToObject(fieldType, this.enumIntValue));
                    break;
                case DataType.AnimationCurve:
                    field.SetValue(scriptableObject, this.animationCurveValue);
                    break;
                case DataType.Bounds:
                    field.SetValue(scriptableObject, this.boundsValue);
                    break;
                case DataType.Quaternion:
                    field.SetValue(scriptableObject, this.quaternionValue);
                    break;
                }
            }
            else
            {
                // Properties are tried only when no public field has the name; GetProperty
                // likewise sees only public members.
                PropertyInfo property = scriptableObject.GetType().GetProperty(name);
                if (property != null)
                {
                    Type propertyType = property.PropertyType;
                    // Same mapping as the field branch. PropertyInfo.SetValue throws
                    // ArgumentException if the property has no public setter.
                    switch (DataTypeUtils.ToDataType(propertyType))
                    {
                        case DataType.String:
                            property.SetValue(scriptableObject, this.stringValue, null);
                            break;
                        case DataType.Integer:
                            property.SetValue(scriptableObject, this.intValue, null);
                            break;
                        case DataType.Float:
                            property.SetValue(scriptableObject, this.floatValue, null);
                            break;
                        case DataType.Boolean:
                            property.SetValue(scriptableObject, this.boolValue, null);
                            break;
                        case DataType.Vector2:
                            property.SetValue(scriptableObject, this.vector2Value, null);
                            break;
                        case DataType.Vector3:
                            property.SetValue(scriptableObject, this.vector3Value, null);
                            break;
                        case DataType.Vector4:
                            property.SetValue(scriptableObject, this.vector4Value, null);
                            break;
                        case DataType.Rect:
                            property.SetValue(scriptableObject, this.rectValue, null);
                            break;
                        case DataType.Color:
                            property.SetValue(scriptableObject, this.colorValue, null);
                            break;
                        case DataType.Object:
                            property.SetValue(scriptableObject, this.objectValue, null);
                            break;
                        case DataType.Enum:
                            // Converts `enumIntValue` to the property's enum type in the same way
                            // as the field branch.
                            property.SetValue(scriptableObject, Enum.ToObject(propertyType, this.enumIntValue), null);
                            break;
                        case DataType.AnimationCurve:
                            property.SetValue(scriptableObject, this.animationCurveValue, null);
                            break;
                        case DataType.Bounds:
                            property.SetValue(scriptableObject, this.boundsValue, null);
                            break;
                        case DataType.Quaternion:
                            property.SetValue(scriptableObject, this.quaternionValue, null);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the public field only when its type maps to the requested DataType; otherwise
        /// null, so the caller then tries a property of the same name.
        /// </summary>
        private static FieldInfo GetField(ScriptableObject target, string propertyName, DataType dataType)
        {
            if (target == null)
            {
                return null;
            }

            if (propertyName == null)
            {
                return null;
            }

            FieldInfo fieldInfo = target.GetType().GetField(propertyName);
            if (fieldInfo == null)
            {
                return null;
            }

            Type type = fieldInfo.FieldType;
            // The type check prevents a value of one kind from being handed to a field of another.
            // For example, a float overload ignores an int field of that name.
            if (DataTypeUtils.ToDataType(type) != dataType)
            {
                return null;
            }

            return fieldInfo;
        }

        /// <summary>
        /// Property counterpart of GetField: it has the same null checks and the same DataType
        /// filter.
        /// </summary>
        private static PropertyInfo GetProperty(ScriptableObject target, string propertyName, DataType dataType)
        {
            if (target == null)
            {
                return null;
            }

            if (propertyName == null)
            {
                return null;
            }

            PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                return null;
            }

            Type type = propertyInfo.PropertyType;
            if (DataTypeUtils.ToDataType(type) != dataType)
            {
                return null;
            }

            return propertyInfo;
        }

        /// <summary>
        /// Prefers a matching field and falls back to a matching property. When neither exists or
        /// neither maps to String, the call silently does nothing.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, string value)
        {
            DataType dataType = DataType.String;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// The int is boxed for reflection and accepted only by members whose type maps to Integer.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, int value)
        {
            DataType dataType = DataType.Integer;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// A member that maps to Integer is skipped here, because its DataType differs from Float.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, float value)
        {
            DataType dataType = DataType.Float;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Boolean overload: the same field-first, then property, lookup.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, bool value)
        {
            DataType dataType = DataType.Boolean;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Vector2, Vector3 and Vector4 each have their own DataType, so a Vector3 member is never
        /// written through this overload.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, Vector2 value)
        {
            DataType dataType = DataType.Vector2;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        public static void Execute(ScriptableObject target, string propertyName, Vector3 value)
        {
            DataType dataType = DataType.Vector3;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Vector4 overload: the struct is boxed, and the member gets its own copy.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, Vector4 value)
        {
            DataType dataType = DataType.Vector4;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Rect overload with the same lookup order.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, Rect value)
        {
            DataType dataType = DataType.Rect;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Color overload with the same lookup order.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, Color value)
        {
            DataType dataType = DataType.Color;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// The member must map to Object; a null value sets the reference to null.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, UnityEngine.Object value)
        {
            DataType dataType = DataType.Object;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// The member only has to map to Enum. If the passed enum is of a different enum type,
        /// reflection's SetValue throws ArgumentException instead of converting it.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, Enum value)
        {
            DataType dataType = DataType.Enum;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// AnimationCurve is a class, so the member then refers to the same curve instance the
        /// caller passed.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, AnimationCurve value)
        {
            DataType dataType = DataType.AnimationCurve;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Bounds overload: the struct is boxed and copied into the member.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, Bounds value)
        {
            DataType dataType = DataType.Bounds;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Quaternion overload; the value is stored as given, with no normalization in this code.
        /// </summary>
        public static void Execute(ScriptableObject target, string propertyName, Quaternion value)
        {
            DataType dataType = DataType.Quaternion;
            FieldInfo fieldInfo = GetField(target, propertyName, dataType);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                PropertyInfo propertyInfo = GetProperty(target, propertyName, dataType);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }
    }
}

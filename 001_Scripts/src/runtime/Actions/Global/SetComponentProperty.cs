using System;
using System.Reflection;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Establece el valor de una propiedad del Componente especificado.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets the value of a property of the specified Component.")]
    [Help("es", "Establece el valor de una propiedad del Componente especificado.")]
    public sealed class SetComponentProperty : ValueAction
    {
        /// <summary>
        /// Writes a property found by name through reflection. The value comes from the inherited
        /// value field that matches the property's DataType.
        /// </summary>
        [SerializeField]
        private Component _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private string _property;

        [SerializeField]
        private Variable _propertyVar;

        protected override void OnExecute()
        {
            var target = _targetVar.GetValue<Component>(_target);
            if (target == null)
            {
                return;
            }

            // A variable value that is not a string becomes null here and ends the action without
            // changes.
            var propertyName = _propertyVar.GetValue(_property) as string;
            if (propertyName == null)
            {
                return;
            }

            // Type.GetProperty(string) matches public properties only and is case-sensitive. It
            // throws AmbiguousMatchException when more than one property has that name, for
            // example when a derived class hides one with 'new'.
            var prop = target.GetType().GetProperty(propertyName);
            if (prop == null)
            {
                return;
            }

            // Obtenemos el tipo de dato y establecemos el valor.
            var type = prop.PropertyType;
            // A type with no case below leaves the property untouched. PropertyInfo.SetValue
            // throws ArgumentException when the property has no setter. It throws
            // TargetInvocationException when the setter itself throws.
            switch (type.ToDataType())
            {
                case DataType.String:
                    prop.SetValue(target, stringValue, null);
                    break;
                case DataType.Integer:
                    prop.SetValue(target, intValue, null);
                    break;
                case DataType.Float:
                    prop.SetValue(target, floatValue, null);
                    break;
                case DataType.Boolean:
                    prop.SetValue(target, boolValue, null);
                    break;
                case DataType.Vector2:
                    prop.SetValue(target, vector2Value, null);
                    break;
                case DataType.Vector3:
                    prop.SetValue(target, vector3Value, null);
                    break;
                case DataType.Vector4:
                    prop.SetValue(target, vector4Value, null);
                    break;
                case DataType.Rect:
                    prop.SetValue(target, rectValue, null);
                    break;
                case DataType.Color:
                    prop.SetValue(target, colorValue, null);
                    break;
                case DataType.Object:
                    // Only types deriving from UnityEngine.Object are written. objectValue must
                    // also be assignable to the declared type, or SetValue throws
                    // ArgumentException.
                    if (typeof(UnityEngine.Object).IsAssignableFrom(type))
                    {
                        prop.SetValue(target, objectValue, null);
                    }
                    break;
                case DataType.Enum:
                    // Enum.ToObject does not validate. An enumIntValue of 7 on an enum with no
                    // member 7 still stores the raw value 7.
                    prop.SetValue(target, Enum.ToObject(type, enumIntValue), null);
                    break;
                case DataType.AnimationCurve:
                    prop.SetValue(target, animationCurveValue, null);
                    break;
                case DataType.Bounds:
                    prop.SetValue(target, boundsValue, null);
                    break;
                case DataType.Quaternion:
                    prop.SetValue(target, quaternionValue, null);
                    break;
            }
        }

        #region Static methods.

        /// <summary>
        /// Returns null, and the Execute overloads then do nothing, when the target or name is
        /// null, no public property has that name, or the property's DataType differs from the
        /// overload's.
        /// </summary>
        static PropertyInfo GetProperty(Component target, string propertyName, DataType dataType)
        {
            // Verificamos que exista un objeto destino y una propiedad
            // con nombre válido.
            if (target == null)
            {
                return null;
            }

            if (propertyName == null)
            {
                return null;
            }

            var prop = target.GetType().GetProperty(propertyName);
            if (prop == null)
            {
                return null;
            }

            // Verificamos que el tipo de dato sea el indicado.
            var type = prop.PropertyType;
            // This check keeps an overload from writing a value of the wrong type. For example,
            // Execute(target, "enabled", 1) finds a Boolean property and returns null.
            if (type.ToDataType() != dataType)
            {
                return null;
            }

            return prop;
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, string value)
        {
            var prop = GetProperty(target, propertyName, DataType.String);
            if (prop != null)
            {
                // Still throws ArgumentException if the property exists but has no setter.
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, int value)
        {
            var prop = GetProperty(target, propertyName, DataType.Integer);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, float value)
        {
            var prop = GetProperty(target, propertyName, DataType.Float);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, bool value)
        {
            var prop = GetProperty(target, propertyName, DataType.Boolean);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Vector2 value)
        {
            var prop = GetProperty(target, propertyName, DataType.Vector2);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Vector3 value)
        {
            var prop = GetProperty(target, propertyName, DataType.Vector3);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Vector4 value)
        {
            var prop = GetProperty(target, propertyName, DataType.Vector4);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Rect value)
        {
            var prop = GetProperty(target, propertyName, DataType.Rect);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Color value)
        {
            var prop = GetProperty(target, propertyName, DataType.Color);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, UnityEngine.Object value)
        {
            var prop = GetProperty(target, propertyName, DataType.Object);
            if (prop != null)
            {
                // A null value passes this check and is assigned, which clears the reference.
                if (typeof(UnityEngine.Object).IsAssignableFrom(prop.PropertyType))
                {
                    prop.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Enum value)
        {
            var prop = GetProperty(target, propertyName, DataType.Enum);
            if (prop != null)
            {
                // DataType.Enum matches any enum type. A value of a different enum than the
                // property's declared type passes GetProperty, and SetValue then throws
                // ArgumentException.
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, AnimationCurve value)
        {
            var prop = GetProperty(target, propertyName, DataType.AnimationCurve);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Bounds value)
        {
            var prop = GetProperty(target, propertyName, DataType.Bounds);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }

        /// <summary>
        /// Modifica una propiedad del Componente especificado.
        /// </summary>
        /// <param name="target">Objeto a modificar.</param>
        /// <param name="propertyName">Nombre de la propiedad.</param>
        /// <param name="value">Valor de la propiedad.</param>
        public static void Execute(Component target, string propertyName, Quaternion value)
        {
            var prop = GetProperty(target, propertyName, DataType.Quaternion);
            if (prop != null)
            {
                prop.SetValue(target, value, null);
            }
        }
        #endregion
    }
}

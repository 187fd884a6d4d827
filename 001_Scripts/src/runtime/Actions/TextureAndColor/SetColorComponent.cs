using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Cambia una component del color especificado.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a component of the specified color.")]
    [Help("es", "Cambia una component del color especificado.")]
    public sealed class SetColorComponent : Action
    {
        /// <summary>
        /// Tipo del valor.
        /// </summary>
        public enum ValueType
        {
            /// <summary>
            /// Valor entero de [0-255].
            /// </summary>
            Integer,

            /// <summary>
            /// Valor flotante de [0-1].
            /// </summary>
            Float
        }

        /// <summary>
        /// The variable holding the color is both read and written back. There is no fallback value
        /// for it.
        /// </summary>
        [SerializeField]
        Variable _variable;

        [SerializeField]
        ColorComponent _component;

        [SerializeField]
        Variable _componentVar;

        [SerializeField]
        ValueType _valueType;

        [SerializeField]
        int _value;

        [SerializeField]
        float _floatValue;

        [SerializeField]
        Variable _valueVar;

        /// <summary>
        /// Componente a modificar.
        /// </summary>
        public ColorComponent component
        {
            // The variable's value is cast straight to ColorComponent. A value that is not a
            // ColorComponent throws InvalidCastException.
            get { return (ColorComponent)_componentVar.GetValue(_component); }
        }

        protected override void OnExecute()
        {
            // _valueType picks both the stored value and the overload. Integer values are divided
            // by 255, and Float values are written as they are.
            if (_valueType == ValueType.Integer)
            {
                Execute(_variable, component, _valueVar.GetValue(_value));
            }
            else if (_valueType == ValueType.Float)
            {
                Execute(_variable, component, _valueVar.GetValue(_floatValue));
            }
        }

        /// <summary>
        /// Modifica un componente del color especificado.
        /// </summary>
        /// <param name="variable">Variable que contiene el color.</param>
        /// <param name="component">Componente de color a modificar.</param>
        /// <param name="value">Valor entre [0-255].</param>
        public static void Execute(Variable variable, ColorComponent component, int value)
        {
            if (variable == null)
            {
                return;
            }

            // Color is a struct, so this is a copy. The change takes effect only through the
            // SetValue call below.
            var color = variable.colorValue;

            // A component that matches no case leaves the color unchanged, but it is still written
            // back.
            switch (component)
            {
                case ColorComponent.R:
                    // Dividing by the float 255f avoids integer division. For example, 128 gives
                    // about 0.502. Values are not clamped, so 510 gives 2.0 and -1 gives a
                    // negative channel.
                    color.r = value / 255f;
                    break;
                case ColorComponent.G:
                    color.g = value / 255f;
                    break;
                case ColorComponent.B:
                    color.b = value / 255f;
                    break;
                case ColorComponent.A:
                    color.a = value / 255f;
                    break;
            }

            variable.SetValue(color);
        }

        /// <summary>
        /// Modifica un componente del color especificado.
        /// </summary>
        /// <param name="variable">Variable que contiene el color.</param>
        /// <param name="component">Componente de color a modificar.</param>
        /// <param name="value">Valor entre [0-1].</param>
        public static void Execute(Variable variable, ColorComponent component, float value)
        {
            if (variable == null)
            {
                return;
            }

            var color = variable.colorValue;

            switch (component)
            {
                case ColorComponent.R:
                    // The value is stored without clamping, so inputs outside 0–1 reach the color
                    // unchanged.
                    color.r = value;
                    break;
                case ColorComponent.G:
                    color.g = value;
                    break;
                case ColorComponent.B:
                    color.b = value;
                    break;
                case ColorComponent.A:
                    color.a = value;
                    break;
            }

            variable.SetValue(color);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

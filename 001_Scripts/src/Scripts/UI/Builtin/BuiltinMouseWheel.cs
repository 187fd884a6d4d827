using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Una Variable integrada que devuelve la cantidad de desplazamiento aplicada a la rueda del ratón.
    /// </summary>
    [Help(Lang.EN, "A built-in Variable that returns the amount of scrolling applied on the mouse wheel.")]
    [Help(Lang.ES, "Una Variable integrada que devuelve la cantidad de desplazamiento aplicada a la rueda del ratón.")]
    [AddComponentMenu("")]
    public sealed class BuiltinMouseWheel : BuiltinVariable
    {
        // Public properties

        public override float floatValue
        {
            // Returns 0 outside play mode. In play mode it gives the scroll amount for the current
            // frame. The axis name must match the input setup.
            get { return (Application.isPlaying) ? Input.GetAxis("Mouse ScrollWheel") : 0f; }
        }

        // protected methods

        protected override Type GetVariableType()
        {
            return typeof(float);
        }

        protected override string GetVariableId()
        {
            return "Mouse Wheel";
        }
    }
}

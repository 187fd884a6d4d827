using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Una Variable integrada que devuelve la resolución actual de la pantalla.
    /// </summary>
    [Help(Lang.EN, "A built-in Variable that returns the current screen size.")]
    [Help(Lang.ES, "Una Variable integrada que devuelve la resolución actual de la pantalla.")]
    [AddComponentMenu("")]
    public sealed class BuiltinScreenSize : BuiltinVariable
    {
        // Public methods

        public override Vector2 vector2Value
        {
            // The size of the game window or render target in pixels, not the display's native
            // resolution.
            get { return new Vector2(Screen.width, Screen.height); }

        }

        // protected methods

        protected override Type GetVariableType()
        {
            return typeof(Vector2);
        }

        protected override string GetVariableId()
        {
            return "Screen Size";
        }
    }
}

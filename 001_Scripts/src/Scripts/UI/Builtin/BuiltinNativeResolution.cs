using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Una Variable integrada que devuelve la resolución nativa de la pantalla en uso. 
    /// </summary>
    [Help(Lang.EN, "A built-in Variable that returns the native resolution of the current screen.")]
    [Help(Lang.ES, "Una Variable integrada que devuelve la resolución nativa de la pantalla en uso.")]
    [AddComponentMenu("")]
    public sealed class BuiltinNativeResolution : BuiltinVariable
    {
        // Public methods

        public override Vector2 vector2Value
        {
            // The display's current mode. In windowed mode this can differ from the window size
            // that Screen Size returns.
            get { return new Vector2(Screen.currentResolution.width, Screen.currentResolution.height); }

        }

        // protected methods

        protected override Type GetVariableType()
        {
            return typeof(Vector2);
        }

        protected override string GetVariableId()
        {
            return "Native Resolution";
        }
    }
}

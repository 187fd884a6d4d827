using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Una Variable integrada que devuelve la posición del centro de la pantalla en coordenadas de pantalla.
    /// </summary>
    [Help(Lang.EN, "A built-in Variable that returns the position of the screen center in Screen coords.")]
    [Help(Lang.ES, "Una Variable integrada que devuelve la posición del centro de la pantalla en coordenadas de pantalla.")]
    [AddComponentMenu("")]
    public sealed class BuiltinScreenCenter : BuiltinVariable
    {
        // Public methods

        public override Vector2 vector2Value
        {
            // Dividing by 2f keeps half pixels: 1920 by 1081 gives (960, 540.5). Screen
            // coordinates start at the bottom-left.
            get { return new Vector2(Screen.width / 2f, Screen.height / 2f); }
        }

        // protected methods

        protected override Type GetVariableType()
        {
            return typeof(Vector2);
        }

        protected override string GetVariableId()
        {
            return "Screen Center";
        }
    }
}

/*
 * Applies a color to whatever colorable parts a GameObject has. OnExecute reads the target and
 * color through properties that consult _targetVar and _colorVar, then hands them to the static
 * Execute, which can also be called directly. Execute checks for a Renderer, a UI Text and a UI
 * Image independently, so an object carrying several of them has all of them recolored.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
    /// <summary>
    /// Cambia el color del objeto especificado.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets the color of the specified object.")]
    [Help("es", "Cambia el color del objeto especificado.")]
    public sealed class SetColor : Action
    {
        [SerializeField]
        GameObject _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Color _color = Color.white;

        [SerializeField]
        Variable _colorVar;

        /// <summary>
        /// El objeto destino.
        /// </summary>
        public GameObject target
        {
            // The as-cast returns null when the variable's result is not a GameObject, and Execute
            // treats null as nothing to color.
            get { return _targetVar.GetValue(_target) as GameObject; }
        }

        /// <summary>
        /// Color a aplicar al objeto.
        /// </summary>
        public Color color
        {
            get { return _colorVar.GetValue(_color); }
        }

        protected override void OnReset()
        {
            // Defaults the target to the action's own GameObject.
            _target = gameObject;
        }

        protected override void OnExecute()
        {
            Execute(target, color);
        }

        /// <summary>
        /// Modifica el color del objeto especificado.
        /// </summary>
        /// <param name="target">Objeto destino.</param>
        /// <param name="color">Color.</param>
        public static void Execute(GameObject target, Color color)
        {
            if (target == null)
            {
                return;
            }

            var renderer = target.GetComponent<Renderer>();
            if (renderer != null)
            {
                // Reading renderer.material gives this renderer its own material instance, so the
                // new color does not reach other renderers that share the original material.
                renderer.material.color = color;
            }

            var text = target.GetComponent<Text>();
            if (text != null)
            {
                text.color = color;
            }

            var image = target.GetComponent<Image>();
            if (image != null)
            {
                image.color = color;
            }
        }

        /// <summary>
        /// This path only calls Skip, and no color is applied.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

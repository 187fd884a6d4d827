/*
 * Inverts the enabled state of a Component. The component is read from _targetVar, with the
 * serialized _target as the fallback, and the known component kinds are tried in a fixed order.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Toggles the enablement state of the specified Component.")]
    [Help("es",
        "Invierte el estado de activación del Component especificado.")]
    public sealed class ToggleComponentEnablement : Action
    {
        [SerializeField] Component _target;
        [SerializeField] Variable _targetVar;

        public new Component target
        {
            get { return VariableExt.GetValue(_targetVar, _target) as Component; }
        }

        protected override void OnExecute()
        {
            Execute(target);
        }

        /// <summary>
        /// The checks stop at the first match. Block is tested first, so its own SetEnabled is
        /// used, driven by enabledInEditor rather than by enabled. After that, Behaviour, Collider,
        /// Renderer and Cloth each flip their enabled property. A component that matches none of
        /// these is left unchanged.
        /// </summary>
        public static void Execute(Component component)
        {
            if (component == null)
                return;

            if (component is Block block)
            {
                block.SetEnabled(!block.enabledInEditor);
                return;
            }

            if (component is Behaviour behaviour)
            {
                behaviour.enabled = !behaviour.enabled;
                return;
            }

            if (component is Collider collider)
            {
                collider.enabled = !collider.enabled;
                return;
            }

            if (component is Renderer renderer)
            {
                renderer.enabled = !renderer.enabled;
                return;
            }

            if (component is Cloth cloth)
            {
                cloth.enabled = !cloth.enabled;
                return;
            }
        }
    }
}

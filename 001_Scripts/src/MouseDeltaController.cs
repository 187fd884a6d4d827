namespace PelreLia {
    using UnityEngine;

    /// <summary>
    /// Controlador de movimiento horizontal y vertical del cursor del ratón. Permite consultar el estado del movimiento del ratón.<para />
    /// </summary>
    [DisallowMultipleComponent]
    [HideInSelector]
    [AddComponentMenu("")]
    public sealed class MouseDeltaController:BaseBehaviour {
        public static Vector2 delta;
        static Vector2 _lastPosition;

        internal static void Init() {
            Plugin.controlGameObject.AddComponentOnlyOnce<MouseDeltaController>();
        }

        protected override void OnReset() {
            HideInInspector ();
        }

        void Start() {
            // Seeding here keeps the first delta from equalling the whole cursor position.
            _lastPosition = Input.mousePosition;
        }
        
        void Update() {
            // Pixels moved since the previous Update. Scripts running earlier in a frame read last
            // frame's value.
            delta = (Vector2)Input.mousePosition - _lastPosition;
            _lastPosition = Input.mousePosition;
        }
    }
}

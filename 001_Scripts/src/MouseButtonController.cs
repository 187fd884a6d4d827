namespace PelreLia {
    using UnityEngine;

    /// <summary>
    /// Controlador de botones de ratón. Permite consultar los estados de los botones.<para />
    /// - Just means moment of edge click, that is, right when you press or release the button.<para />
    /// - Down or Up means state, that is current value, also is the usual when you hold the button down (in the case of down) or up (in the case of up).
    /// </summary>
    [DisallowMultipleComponent]
    [HideInSelector]
    [AddComponentMenu("")]
    public sealed class MouseButtonController:BaseBehaviour {
        /// <summary>
        /// Indexed by (int)MouseButton. Only buttons 0 to 2 are polled, so any other value throws.
        /// </summary>
        static bool[] _isDown = new bool[3];
        static bool[] _isJustDown = new bool[3];
        static bool[] _isJustUp = new bool[3];
        static float[] _justTimestamp = new float[3];

        internal static void Init() {
            Plugin.controlGameObject.AddComponentOnlyOnce<MouseButtonController>();
        }

        protected override void OnReset() {
            HideInInspector ();
        }

        public static bool IsButtonDown(MouseButton mouseButton) {
            return _isDown [(int)mouseButton];
        }

        public static bool IsButtonJustDown(MouseButton mouseButton) {
            return _isJustDown [(int)mouseButton];
        }

        public static bool IsButtonJustUp(MouseButton mouseButton) {
            return _isJustUp [(int)mouseButton];
        }

        public static bool IsButtonUp(MouseButton mouseButton) {
            return !_isDown [(int)mouseButton];
        }

        void Update() {
            float time = Time.time;
            bool wasJustDown = false;

            for (int i = 0; i < 3; i++) {
                _isDown [i] = Input.GetMouseButton (i);
                _isJustDown [i] = Input.GetMouseButtonDown (i);
                if (_isJustDown [i]) {
                    _justTimestamp [i] = Time.time;
                    wasJustDown = true;
                }
                _isJustUp [i] = Input.GetMouseButtonUp (i);
            }

            // Chord window: when any button goes down this frame, another button pressed at most
            // 0.05 s earlier is also reported as just down and held. Example: left pressed at 1.00
            // s and right at 1.03 s means both read just down on the 1.03 s frame.
            if (wasJustDown) {
                for (int i = 0; i < 3; i++) {
                    if (!_isJustDown [i]) {
                        float max = time - _justTimestamp [i];
                        if (max <= 0.05f) {
                            _isJustDown [i] = true; // trick!
                            // The forced press overrides a real release in this frame, so Down and
                            // JustUp stay consistent with it.
                            _isJustUp [i] = false;
                            _isDown [i] = true;
                        }
                    }
                }
            }
        }
    }
}

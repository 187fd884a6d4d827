using UnityEngine;

namespace PelreLia {
    /// <summary>
    /// Controls the application events.
    /// </summary>
    [AddComponentMenu("")]
    [DisallowMultipleComponent]
    [Help("en", "Controls the application events.")]
    [Help("es", "Controla los eventos de aplicación.")]
    public sealed class ApplicationEventController : EventController {
        /// <summary>
        /// Indicate if ApplicationInitEvent was already fired.
        /// </summary>
        private static bool _initialized;

        /// <summary>
        /// Enable or disable ApplicationInitEvent.
        /// </summary>
        [SerializeField]
        private bool _applicationInitEnabled = true;

        /// <summary>
        /// Enable or disable ApplicationFocusEvent.
        /// </summary>
        [SerializeField]
        private bool _applicationFocusEnabled = true;

        /// <summary>
        /// Enable or disable ApplicationPauseEvent.
        /// </summary>
        [SerializeField]
        private bool _applicationPauseEnabled = true;

        /// <summary>
        /// Enable or disable ApplicationQuitEvent.
        /// </summary>
        [SerializeField]
        private bool _applicationQuitEnabled = true;

        public static void Init() {
            Plugin.controlGameObject.AddComponentOnlyOnce<ApplicationEventController>();
        }

        private void Awake() {
            // When every event is turned off, the controller disables itself before any message
            // arrives.
            enabled = enabled && (_applicationInitEnabled || _applicationFocusEnabled || _applicationPauseEnabled || _applicationQuitEnabled);
        }

        /// <summary>
        /// Sent to all game objects when the player gets or loses focus.
        /// </summary>
        private void OnApplicationFocus(bool focusStatus) {
            // Unity sends application messages to disabled components too, so this enabled check
            // is what makes Awake's switch-off take effect.
            if (enabled && _applicationFocusEnabled) {
                ApplicationFocusEvent @event = new ApplicationFocusEvent(focusStatus);
                @event.DispatchToAll();
            }
        }

        /// <summary>
        /// Sent to all game objects when the player pauses.
        /// </summary>
        /// <param name="pauseStatus">Pause status.</param>
        private void OnApplicationPause(bool pauseStatus) {
            if (enabled) {
                // The first unpause notice stands in for startup. It fires ApplicationInitEvent
                // instead of a pause event, and the static flag is set even when init is disabled,
                // so a later unpause is reported as a pause. A pause true received before that
                // point still dispatches ApplicationPauseEvent.
                if (!pauseStatus && !_initialized) {
                    if (_applicationInitEnabled) FireApplicationInit();
                    _initialized = true;
                } else if (_applicationPauseEnabled) {
                    ApplicationPauseEvent @event = new ApplicationPauseEvent(pauseStatus);
                    @event.DispatchToAll();
                }
            }
        }

        /// <summary>
        /// Sent to all game objects before the application is quit.
        /// </summary>
        private void OnApplicationQuit() {
            if (enabled && _applicationQuitEnabled) {
                ApplicationQuitEvent @event = new ApplicationQuitEvent();
                @event.DispatchToAll();
            }
        }

        /// <summary>
        /// This function is called only once, 
        /// it serves as the fist application initialization.
        /// </summary>
        private void FireApplicationInit() {
            // The flag is static, so once init has fired no instance fires it again, even after a
            // scene reload.
            _initialized = true;
            ApplicationInitEvent @event = new ApplicationInitEvent();
            @event.DispatchToAll();
        }
    }
}

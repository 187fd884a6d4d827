/*
 * Fires an ActivationEvent when the component is enabled, including when its GameObject becomes
 * active, and a DeactivationEvent when it is disabled, each switchable by its own flag. Listeners
 * added through AddListener for one of those two event types are kept in separate lists. Each
 * event, with this GameObject as its source, goes first to its list and then through
 * DispatchToAll.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelreLia {
    /// <summary>
    /// Controls the activation events in this GameObject.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Controls the activation events in this GameObject.")]
    [Help("es", "Controla los eventos de activación en este GameObject.")]
    public sealed class ActivationController : EventController {
        [SerializeField]
        private bool _activateEnabled = true;

        [SerializeField]
        private bool _deactivateEnabled = true;

        /// <summary>
        /// Holds only listeners registered for ActivationEvent; AddListener and RemoveListener
        /// ignore every other event type.
        /// </summary>
        private List<IEventListener> onActivateListeners = new List<IEventListener>();
        private List<IEventListener> onDeactivateListeners = new List<IEventListener>();

        /// <summary>
        /// Attaches the controller by handing this concrete type to the base class overload.
        /// </summary>
        public static EventController AddController(GameObject gameObject) {
            return AddController(gameObject, typeof(ActivationController), true);
        }

        private void Awake() {
            // With both flags off the component switches itself off, since it would have nothing
            // to send.
            enabled = enabled && (_activateEnabled || _deactivateEnabled);
        }

        public override void AddListener(IEventListener listener, Type eventType) {
            if (eventType == typeof(ActivationEvent)) {
                onActivateListeners.AddOnlyOnce(listener);
            } else if (eventType == typeof(DeactivationEvent)) {
                onDeactivateListeners.AddOnlyOnce(listener);
            }
        }

        public override void RemoveListener(IEventListener listener, Type eventType) {
            if (eventType == typeof(ActivationEvent)) {
                // List.Remove drops the first matching entry and does nothing when the listener is
                // not present.
                onActivateListeners.Remove(listener);
            } else if (eventType == typeof(DeactivationEvent)) {
                onDeactivateListeners.Remove(listener);
            }
        }

        private void OnEnable() {
            if (_activateEnabled) {
                ActivationEvent activationEvent = new ActivationEvent();
                activationEvent.source = gameObject;
                // Registered listeners receive the event before the general dispatch; OnDisable
                // keeps the same order.
                activationEvent.DispatchTo(onActivateListeners);
                activationEvent.DispatchToAll();
            }
        }

        private void OnDisable() {
            if (_deactivateEnabled) {
                DeactivationEvent deactivateEvent = new DeactivationEvent();
                deactivateEvent.source = gameObject;
                deactivateEvent.DispatchTo(onDeactivateListeners);
                deactivateEvent.DispatchToAll();
            }
        }
    }
}

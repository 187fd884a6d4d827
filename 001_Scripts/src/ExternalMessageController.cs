namespace PelreLia {
    using UnityEngine;

    /// <summary>
    /// Gestiona un controlador de mensajes externos. Dispara el evento ExternalMessageEvent cuando recibe un SendMessage externo.
    /// </summary>
    [AddComponentMenu("")]
    public sealed class ExternalMessageController:EventController {

        /// <summary>
        /// Inicializa el controlador.
        /// </summary>
        public static void Init() {
            Plugin.controlGameObject.AddComponentOnlyOnce<ExternalMessageController>();
        }

        /// <summary>
        /// Mensaje externo con parámetro de cadena.
        /// </summary>
        /// <param name="message">Cadena con el mensaje.</param>
        void String(string message) {
            // Invoked by name through Unity SendMessage, so renaming String, Integer or Float
            // breaks external senders. Each overload wraps its argument in one event sent to all
            // listeners.
            ExternalMessageEvent e = new ExternalMessageEvent(message);
            e.DispatchToAll ();
        }

        /// <summary>
        /// Mensaje externo con parámetro de entero con signo.
        /// </summary>
        /// <param name="message">Valor entero con el mensaje.</param>
        void Integer(int message) {
            // Same path as String, with an int payload.
            ExternalMessageEvent e = new ExternalMessageEvent(message);
            e.DispatchToAll ();
        }

        /// <summary>
        /// Mensaje externo con parámetro de coma flotante.
        /// </summary>
        /// <param name="message">Valor de coma flotante con el mensaje.</param>
        void Float(float message) {
            // Same path, with a float payload.
            ExternalMessageEvent e = new ExternalMessageEvent(message);
            e.DispatchToAll ();
        }
    }
}

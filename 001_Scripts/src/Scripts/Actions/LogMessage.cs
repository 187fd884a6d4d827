/*
 * Writes a message to the Unity Console at info, warning or error level. The text and the level
 * are each read through an optional Variable, and the text is expanded against this GameObject
 * before it is logged.
 */
namespace PelreLia {

	using System;
    using UnityEngine;

	[AddComponentMenu("")]
	[Help("es", "Imprime un mensaje en la ventana de Consola.")]
	[Help("en", "Prints a message in the Console window.")]
	public sealed class LogMessage : Action {

		public enum MessageType {
			Info,
			Warning,
			Error
		}
        [SerializeField] private string _message = "";
		[SerializeField] private MessageType _messageType;
		[SerializeField] private Variable _messageTypeVar;
		[SerializeField] private Variable _messageVar;

		public MessageType messageType {
			get {
				return (MessageType) _messageTypeVar.GetValue((Enum) _messageType);
			}
			// Assigning stores the literal value and drops the linked Variable; the message setter
			// below does the same.
			set {
				_messageType = value;
				_messageTypeVar = null;
			}
		}
		public string message {
			get {
				return _messageVar.GetValue(_message).Expanded(gameObject);
			}
			set {
				_message = value;
				_messageVar = null;
			}
		}

		protected override void OnExecute() {
			Execute(message, messageType, gameObject);
			// Outside play mode the action also calls Execution.Yield after logging.
			if (!Application.isPlaying) {
				Execution.Yield();
			}
		}

		public static void Execute(string message, MessageType messageType, GameObject gameObject = null) {
			switch (messageType) {
			case MessageType.Info:
				// The GameObject is passed as the log context. Level values outside these three
				// log nothing.
				Debug.Log(message + "\n", gameObject);
				break;
			case MessageType.Warning:
				Debug.LogWarning(message + "\n", gameObject);
				break;
			case MessageType.Error:
				Debug.LogError(message + "\n", gameObject);
				break;
			}
		}
	}
}

/*
 * Draws the inspector for command actions and registers an editor handler for them. When the
 * handler is invoked, it runs the referenced command's program through ProgramExecutor.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(ExecuteCommand), true)]
	internal sealed class ExecuteCommandEditor : ActionEditor {
		private SerializedProperty _command;
		private SerializedProperty _commandVar;
		private SerializedProperty _restart;
		private SerializedProperty _restartVar;
		private SerializedProperty _wait;
		private SerializedProperty _waitVar;
		
		protected override void OnActionGUI() {
			PropertyField("Command", _command, _commandVar, typeof(Command));
			PropertyField(_restartLabel, _restart, _restartVar);
			PropertyField(_waitLabel, _wait, _waitVar);
		}
		/// <summary>
		/// Unity runs InitializeOnLoadMethod methods on each editor load and script reload, so the
		/// handler is registered even when no inspector is open.
		/// </summary>
		[InitializeOnLoadMethod]
		private static void Init() {
			ActionEditor._SetActionDelegate<ExecuteCommand>(OnExecute);
		}
		/// <summary>
		/// Takes the program from the assigned command and runs it with fixed flags; a command
		/// action with nothing assigned does nothing.
		/// </summary>
		private static void OnExecute(Action action) {
			var command = action as ExecuteCommand;
			var target = command.command;
			if (target != null) {
				var program = target.program;
				ProgramExecutor.ExecuteProgram(program, true, true, true, false);
			}
		}

		private static GUIContent _restartLabel = new GUIContent("Restart", "Force the restart of the Command?");
		private static GUIContent _waitLabel = new GUIContent("Wait", "Wait for completion of the Command?");
	}
}

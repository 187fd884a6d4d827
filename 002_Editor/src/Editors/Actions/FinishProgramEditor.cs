/*
 * Draws the single Program field, with its optional variable, for actions that finish a program.
 */
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(FinishProgram), true)]
	internal sealed class FinishProgramEditor : ActionEditor {
		private SerializedProperty _program;
		private SerializedProperty _programVar;
		
		protected override void OnActionGUI() {
			PropertyField("Program", _program, _programVar, typeof(Program));
		}
	}
}

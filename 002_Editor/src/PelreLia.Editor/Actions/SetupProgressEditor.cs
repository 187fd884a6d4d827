/*
 * Draws the two inputs of a SetupProgress action, a maximum value and an info text, each accepting
 * a literal or a variable.
 */
using UnityEditor;

namespace PelreLia {
	[CustomEditor (typeof(SetupProgress), true)]
	sealed class SetupProgressEditor : ActionEditor {

		private SerializedProperty _max;
		private SerializedProperty _maxVar;
		private SerializedProperty _info;
		private SerializedProperty _infoVar;

		protected override void OnActionGUI () {
			PropertyField ("Max. Value", _max, _maxVar);
			PropertyField ("Info Text", _info, _infoVar);
		}
	}
}

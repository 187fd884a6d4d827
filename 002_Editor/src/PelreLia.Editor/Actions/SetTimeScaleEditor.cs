/*
 * Draws the one Scale input of a SetTimeScale action, as a literal value or a variable.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor (typeof(SetTimeScale), true)]
	sealed class SetTimeScaleEditor : ActionEditor {

		private SerializedProperty _scale;
		private SerializedProperty _scaleVar;

		protected override void OnActionGUI () {
			PropertyField ("Scale", _scale, _scaleVar);
		}
	}
}

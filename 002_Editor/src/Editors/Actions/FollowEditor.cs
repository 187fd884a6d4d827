/*
 * Draws the inspector for follow actions. Both the follower and the target are Transform fields,
 * and smoothing and damping can each come from a variable.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor(typeof(Follow), true)]
	internal sealed class FollowEditor : ActionEditor {
		private SerializedProperty _follower;
		private SerializedProperty _followerVar;
		private SerializedProperty _target;
		private SerializedProperty _targetVar;
		private SerializedProperty _smooth;
		private SerializedProperty _smoothVar;
		private SerializedProperty _damping;
		private SerializedProperty _dampingVar;
		
		protected override void OnActionGUI() {
			PropertyField("Follower", _follower, _followerVar, typeof(Transform));
			PropertyField("Follow Target", _target, _targetVar, typeof(Transform));
			PropertyField("Smooth", _smooth, _smoothVar);
			PropertyField("Damping", _damping, _dampingVar);
			// Runs after the damping field is drawn, so a value typed in is clamped against zero
			// on the same pass.
			_damping.ClampValue(0);
		}
	}
}

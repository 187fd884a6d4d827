/*
 * Draws the inspector for freeze actions: a Transform target, three toggles for position, rotation
 * and scale, and the timing controls inherited from TimeActionEditor.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor(typeof(Freeze), true)]
	internal sealed class FreezeEditor : TimeActionEditor {
		private SerializedProperty _target;
		private SerializedProperty _targetVar;
		private SerializedProperty _freezePosition;
		private SerializedProperty _freezePositionVar;
		private SerializedProperty _freezeRotation;
		private SerializedProperty _freezeRotationVar;
		private SerializedProperty _freezeScale;
		private SerializedProperty _freezeScaleVar;
		
		protected override void OnActionGUI() {
			PropertyField("Target", _target, _targetVar, typeof(Transform));
			// ToggleType.Toggle selects toggle drawing for the three freeze flags, each of which
			// can also be bound to a variable.
			PropertyField("Freeze Position", _freezePosition, _freezePositionVar, ToggleType.Toggle);
			PropertyField("Freeze Rotation", _freezeRotation, _freezeRotationVar, ToggleType.Toggle);
			PropertyField("Freeze Scale", _freezeScale, _freezeScaleVar, ToggleType.Toggle);
			DurationField(true);
			ElapsedTimeSlider();
		}
	}
}

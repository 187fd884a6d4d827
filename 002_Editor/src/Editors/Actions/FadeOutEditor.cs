/*
 * Draws the fade-out inspector: the target, the delay, the duration and the elapsed-time slider,
 * with a delay field that depends on the owning program.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor(typeof(FadeOut))]
	internal sealed class FadeOutEditor : TimeActionEditor {
		private SerializedProperty _target;
		private SerializedProperty _targetVar;
		private SerializedProperty _delay;
		private SerializedProperty _delayVar;
		
		protected override void OnActionGUI() {
			PropertyField("Target", _target, _targetVar, typeof(GameObject));
			DelayField();
			DurationField(true);
			ElapsedTimeSlider();
		}
		/// <summary>
		/// Hides the inherited DelayField. In an ephemeral program, the delay is forced to zero,
		/// its variable is cleared and the field is greyed out. GUI.enabled is then restored so the
		/// duration and slider stay editable.
		/// </summary>
		new public void DelayField() {
			bool wasEnabled = GUI.enabled;
			var action = serializedObject.targetObject as Action;
			var program = ActionUtils.GetProgram(action);
			if (program != null && program.ephemeral) {
				_delay.floatValue = 0;
				_delayVar.objectReferenceValue = null;
				GUI.enabled = false;
			}
			PropertyField("Initial Delay", _delay, _delayVar);
			_delay.ClampValue(0);
			GUI.enabled = wasEnabled;
		}
	}
}

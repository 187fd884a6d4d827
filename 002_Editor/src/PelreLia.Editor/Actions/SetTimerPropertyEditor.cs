/*
 * Draws the inspector for a SetTimerProperty action: a Timer target, a choice among AutoRestart,
 * Duration and Type, and a Value field for that choice. The three choices use generic bool, float
 * and type value properties, all paired with the same _valueVar.
 */
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia {
	[CustomEditor (typeof(SetTimerProperty), true)]
	sealed class SetTimerPropertyEditor : ActionEditor {

		private SerializedProperty _timer;
		private SerializedProperty _timerVar;
		private SerializedProperty _property;
		private SerializedProperty _boolValue;
		private SerializedProperty _floatValue;
		private SerializedProperty _typeValue;
		private SerializedProperty _valueVar;

		private static string[] _properties = EnumUtils.EnumToStringArray (typeof(SetTimerProperty.Property), false);



		protected override void OnActionGUI () {
			PropertyField ("Timer", _timer, _timerVar, typeof(Timer));


			PropertyField ("Property", _property, _properties);


			// The selected index is cast to the enum by position; any member without a case draws
			// no Value field.
			switch ((SetTimerProperty.Property)_property.enumValueIndex) {
			case SetTimerProperty.Property.AutoRestart:
				PropertyField ("Value", _boolValue, _valueVar, ToggleType.Toggle);
				break;
			case SetTimerProperty.Property.Duration:
				PropertyField ("Value", _floatValue, _valueVar);
				break;
			case SetTimerProperty.Property.Type:
				PropertyField ("Value", _typeValue, _valueVar);
				break;
			}
		}
	}
}

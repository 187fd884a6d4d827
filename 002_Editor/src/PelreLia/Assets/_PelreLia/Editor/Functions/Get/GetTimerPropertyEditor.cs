/*
 * Draws the inspector for a GetTimerProperty function: a Timer field typed to Timer, a dropdown
 * over its Property enum, and an output field typed by the selection.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	[CustomEditor(typeof(GetTimerProperty), true)]
	class GetTimerPropertyEditor : FunctionEditor
	{
		SerializedProperty _timer;
		SerializedProperty _timerVar;
		SerializedProperty _property;
		static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetTimerProperty.Property), false);

		protected override void OnActionGUI()
		{
			PropertyField("Timer", _timer, _timerVar, typeof(Timer));
			PropertyField("Property", _property, _properties);

			// The index is cast to the enum, so members must keep default sequential values; Type
			// is the only case that passes an enum type, TimerType.
			switch ((GetTimerProperty.Property)_property.enumValueIndex)
			{
				case GetTimerProperty.Property.Active: OutputField(DataType.Boolean); break;
				case GetTimerProperty.Property.Elapsed: OutputField(typeof(float)); break;
				case GetTimerProperty.Property.Interval: OutputField(typeof(float)); break;
				case GetTimerProperty.Property.IsStarted: OutputField(DataType.Boolean); break;
				case GetTimerProperty.Property.Loop: OutputField(typeof(bool)); break;
				case GetTimerProperty.Property.Paused: OutputField(typeof(bool)); break;
				case GetTimerProperty.Property.Type: OutputField(typeof(TimerType)); break;
			}
		}
	}
}

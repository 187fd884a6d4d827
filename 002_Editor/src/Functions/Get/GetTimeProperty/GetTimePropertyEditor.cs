/*
 * Draws the inspector for a GetTimeProperty function, which has no source field: only a dropdown
 * over its Property enum and an output field whose type depends on the selection. Counters such as
 * frameCount and renderedFrameCount pass DataType.Integer, and the rest pass DataType.Float.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	[CustomEditor(typeof(GetTimeProperty), true)]
	class GetTimePropertyEditor : FunctionEditor
	{
		SerializedProperty _property;
		/// <summary>
		/// Built once for the type from the Property enum and shared by every instance of this
		/// editor.
		/// </summary>
		static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetTimeProperty.Property), true);

		protected override void OnActionGUI()
		{
			PropertyField("Property", _property, _properties);

			// The selected index is cast straight to the enum, so the cast is correct only while
			// the members keep default sequential values; a value with no case below draws no
			// output field.
			switch ((GetTimeProperty.Property)_property.enumValueIndex)
			{
				case GetTimeProperty.Property.captureFramerate: OutputField(DataType.Integer); break;
				case GetTimeProperty.Property.deltaTime: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.fixedDeltaTime: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.fixedTime: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.frameCount: OutputField(DataType.Integer); break;
				case GetTimeProperty.Property.maximumDeltaTime: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.maximumParticleDeltaTime: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.realtimeSinceStartup: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.renderedFrameCount: OutputField(DataType.Integer); break;
				case GetTimeProperty.Property.smoothDeltaTime: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.time: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.timeScale: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.timeSinceLevelLoad: OutputField(DataType.Float); break;
				case GetTimeProperty.Property.unscaledDeltaTime: OutputField(DataType.Float); break;
			}
		}
	}
}

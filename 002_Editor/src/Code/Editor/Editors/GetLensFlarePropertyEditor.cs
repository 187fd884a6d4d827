/*
 * Inspector for GetLensFlareProperty: a LensFlare source and a property choice, with the output
 * slot's type switched to match the chosen property.
 */
using PelreLia;
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor(typeof(GetLensFlareProperty), true)]
	sealed class GetLensFlarePropertyEditor : FunctionEditor {
		SerializedProperty _source;
		SerializedProperty _sourceVar;
		SerializedProperty _property;
		/// <summary>
		/// Labels for the property picker, built once from the Property enum and shared by every
		/// instance.
		/// </summary>
		static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetLensFlareProperty.Property), true);

		protected override void OnActionGUI() {
			PropertyField("Source", _source, _sourceVar, typeof(LensFlare));
			PropertyField("Property", _property, _properties);
			// enumValueIndex is a declaration-order index, so this cast matches only while the
			// enum values run 0, 1, 2 in order; Color gives a Color output, Flare a Flare, the
			// rest float, and an unlisted value draws no output.
			switch ((GetLensFlareProperty.Property)_property.enumValueIndex) {
				case GetLensFlareProperty.Property.Brightness:
					OutputField(DataType.Float); break;
				case GetLensFlareProperty.Property.Color:
					OutputField(typeof(Color)); break;
				case GetLensFlareProperty.Property.FadeSpeed:
					OutputField(DataType.Float); break;
				case GetLensFlareProperty.Property.Flare:
					OutputField(typeof(Flare)); break;
			}
		}
	}
}

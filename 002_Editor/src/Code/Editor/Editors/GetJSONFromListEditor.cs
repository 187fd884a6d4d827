/*
 * Custom inspector for GetJSONFromList and its subclasses: list picker, format, list-id and
 * pretty-output options, then an output slot always typed as string.
 */
using PelreLia;
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(GetJSONFromList), true)]
	sealed class GetJSONFromListEditor : ListFunctionEditor {
		SerializedProperty _format;
		SerializedProperty _useListId;
		SerializedProperty _pretty;

		protected override void OnActionGUI() {
			ListField();
			PropertyField("Format", _format);
			PropertyField("Use List Id", _useListId);
			PropertyField("Pretty Output", _pretty);
			OutputField(DataType.String);
		}
	}
}

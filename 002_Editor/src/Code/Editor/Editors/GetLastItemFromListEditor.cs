/*
 * Custom inspector for GetLastItemFromList and its subclasses.
 */
using PelreLia;
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(GetLastItemFromList), true)]
	sealed class GetLastItemFromListEditor : ListFunctionEditor {
		protected override void OnActionGUI() {
			ListField();
			// The output type comes from the selected list instead of being fixed.
			OutputField(GetList());
		}
	}
}

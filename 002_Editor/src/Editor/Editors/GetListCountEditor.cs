/*
 * Inspector for GetListCount and its subclasses: a list picker and an int output.
 */
using PelreLia;
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(GetListCount), true)]
	sealed class GetListCountEditor : ListFunctionEditor {
		protected override void OnActionGUI() {
			ListField();
			OutputField(typeof(int));
		}
	}
}

/*
 * Inspector for GetLayer: a GameObject source, a layer output, and an execute hook registered when
 * the editor loads.
 */
using PelreLia;
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor(typeof(GetLayer), true)]
	sealed class GetLayerEditor : FunctionEditor {
		SerializedProperty _source;
		SerializedProperty _sourceVar;

		protected override void OnActionGUI() {
			PropertyField("Source", _source, _sourceVar, typeof(GameObject));
			OutputField(DataType.Layer);
		}

		[InitializeOnLoadMethod]
		static void Init() {
			_SetActionDelegate<GetLayer>(OnExecute);
		}

		static void OnExecute(Action action) {
			var actionT = action as GetLayer;
			var var = actionT.output;
			// Nothing runs when no output is set; otherwise recording the output first lets
			// Unity's Undo revert changes made to it during Execute.
			if (var != null) {
				Undo.RecordObject(var, Plugin.name);
				Execute(action);
			}
		}
	}
}

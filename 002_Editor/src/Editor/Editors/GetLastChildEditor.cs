/*
 * Inspector for GetLastChild and its subclasses: a GameObject target set with its paired property,
 * and a GameObject output slot.
 */
using PelreLia;
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor(typeof(GetLastChild), true)]
	sealed class GetLastChildEditor : FunctionEditor {
		SerializedProperty _target;
		SerializedProperty _targetVar;

		protected override void OnActionGUI() {
			PropertyField("Of GameObject", _target, _targetVar, typeof(GameObject));
			OutputField(typeof(GameObject));
		}
	}
}

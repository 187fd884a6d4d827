/*
 * Draws the ForEach inspector. It shows the list, the order, an item output typed from the
 * resolved list, and the nested actions, and it keeps the section layout set on reload.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(ForEach), true)]
	internal sealed class ForEachEditor : ConditionalEditor {
		private SerializedProperty _list;
		private SerializedProperty _listVar;
		private SerializedProperty _order;
		private SerializedProperty _output;
		
		/// <summary>
		/// Gives the actions section index 0 and the condition section index 1, so the actions come
		/// first.
		/// </summary>
		internal override void _OnReload() {
			base._OnReload();
			_actionSection.index = 0;
			_conditionSection.index = 1;
		}
		protected override void OnActionGUI() {
			PropertyField("In List", _list, _listVar, typeof(List));
			PropertyField("Order", _order);
			var list = _listVar.AsVariable().GetValue<List>(_list.GetValue<List>());
			if (list != null) {
				FunctionEditor.OutputField(_output, "Item", list.dataType, list.type);
			}
			Space(3);
			SeparatorLabel("Actions", true);
			// DrawActions runs before the OR, so the actions are drawn even when _modified is
			// already true.
			_modified = DrawActions() || _modified;
		}
		protected override void OnReturnKey() {
			ActionSection.ShowNewActionWindow(serializedObject.targetObject, this);
		}
		/// <summary>
		/// Reloads first so the sections are ready before the child actions are duplicated into the
		/// copy.
		/// </summary>
		internal override Block _OnDuplicateBlock(GameObject gameObject, bool withUndo) {
			_OnReload();
			var duplicate = BlockEditorUtils.Duplicate(action, gameObject, withUndo);
			_actionSection.DuplicateIn(duplicate as IActionContainer, withUndo);
			return duplicate;
		}
	}
}

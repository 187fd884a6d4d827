/*
 * Inspector for SetItemInList: shows the list field, and shows the item and index fields only
 * after a list resolves.
 */
using UnityEditor;

namespace PelreLia {
	[CustomEditor (typeof (PelreLia.SetItemInList), true)]
	sealed class SetItemInListEditor : ListItemIndexActionEditor {

		protected override void OnActionGUI () {
			ListField ();

			var list = GetList ();
			if (list == null)
				return;

			ItemField (list.dataType, list.type);
			IndexField ();
		}

		protected override void OnActionValidate () {
		}
	}
}

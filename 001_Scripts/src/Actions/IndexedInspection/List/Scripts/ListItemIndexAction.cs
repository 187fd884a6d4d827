using UnityEngine;
namespace PelreLia {
	/// <summary>
	/// Root class for indexed actions that inspect the List component
	/// to retrieve data contianed.
	/// </summary>
	public abstract class ListItemIndexAction : ListItemAction {
		[SerializeField]
		private int _index;
		[SerializeField]
		private Variable _indexVar;

		/// <summary>
		/// Gets the index where this action will take place.
		/// </summary>
		public int index {
			// Passes the serialized _index to _indexVar.GetValue; no range check against the
			// list's item count is done here.
			get { return _indexVar.GetValue (_index); }
		}

		protected int GetIndex () {
			return index;
		}
	}
}

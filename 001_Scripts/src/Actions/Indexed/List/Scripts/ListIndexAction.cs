using UnityEngine;
namespace PelreLia {
	/// <summary>
	/// Root class for indexed actions that makes operations over a list.
	/// </summary>
	public abstract class ListIndexAction : ListAction {
		[SerializeField]
		private int _index;
		[SerializeField]
		private Variable _indexVar;

		/// <summary>
		/// Gets the index where this action will take place.
		/// </summary>
		public int index {
			// Passes the serialized _index to _indexVar.GetValue; nothing here bounds it against
			// the list's size.
			get { return _indexVar.GetValue (_index); }
		}

		protected int GetIndex () {
			return index;
		}
	}
}

using UnityEngine;
namespace PelreLia {
	/// <summary>
	/// Root class for actions that makes operations over a list.
	/// </summary>
	public abstract class ListAction : Action {
		[SerializeField]
		private List _list;
		[SerializeField]
		private Variable _listVar;

		/// <summary>
		/// Gets the list that will be modified by this action.
		/// </summary>
		public List list {
			// The "as" cast gives null when the resolved object is not a List.
			get { return _listVar.GetValue (_list) as List; }
		}

		protected override void OnReset () {
			// Defaults to a List on the same GameObject; GetComponent yields null when there is
			// none.
			_list = gameObject.GetComponent<List> ();
		}

		protected List GetList () {
			return list;
		}
	}
}

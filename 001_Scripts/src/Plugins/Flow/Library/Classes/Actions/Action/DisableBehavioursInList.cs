using UnityEngine;

namespace PelreLia {

	/// <summary>
	/// Disables all the Behaviour components found in the specified List.
	/// </summary>

	[AddComponentMenu("")]
	[Help("es", "Desactiva todos los componentes de tipo Behaviour de la lista (List) especificada.")]
	[Help("en", "Disables all the Behaviour components found in the specified List.")]
	public sealed class DisableBehavioursInList : ListAction
	{
		/// <summary>
		/// Callback function.
		/// </summary>

		protected override void OnExecute()
		{
			List mylist = GetList();

			if (mylist != null && mylist.dataType == DataType.Object)
			{
				for (int i = 0; i < mylist.Count; ++i)
				{
					DisableBehaviour.Execute(mylist.GetObjectAt(i) as Behaviour);
				}
			}
		}
	}
}

using UnityEngine;

namespace PelreLia {

	/// <summary>
	/// Disables all the components of the specified List.
	/// </summary>

	[AddComponentMenu("")]
	[Help("es", "Desactiva todos los componentes de la lista (List) especificada.")]
	[Help("en", "Disables all the components of the specified List.")]
	public sealed class DisableComponentsInList : ListAction
	{
		/// <summary>
		/// Callback function.
		/// </summary>

		protected override void OnExecute()
		{
			List list = GetList();

			if (list != null && list.dataType == DataType.Object)
			{
				for (int i = 0; i < list.Count; ++i)
				{
					DisableComponent.Execute(list.GetObjectAt(i) as Component);
				}
			}
		}
	}
}

using UnityEngine;

namespace PelreLia {

	/// <summary>
	/// Deactivates the objects contained in the specified List.
	/// </summary>

	[AddComponentMenu("")]
	[Help("es", "Desactiva los objetos contenidos en la List especificada.")]
	[Help("en", "Deactivates the objects contained in the specified List.")]
	public sealed class DeactivateGameObjectsInList : ListAction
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
					GameObject go = list.GetObjectAt(i) as GameObject;

					if (go != null)
					{
						go.SetActive(false);
					}
				}
			}
		}
	}
}

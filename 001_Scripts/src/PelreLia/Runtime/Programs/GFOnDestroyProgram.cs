using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Clase base de los programas derivados de OnDestroy
	/// Base class for programs derived from OnDestroy
	/// </summary>
	[HideInSelector]
	public abstract class OnDestroyProgram : Program
	{
		/// <summary>
		/// Pooled objects are skipped here. Only an object with no PoolStamp, or whose stamp has a
		/// null pool, runs the program. Setup comes before Step.
		/// </summary>
		private void OnDestroy()
		{
			var stamp = gameObject.GetComponent<PoolStamp>();
			if((stamp == null) || (stamp.pool == null)) // Si es de pool pasaría automáticamente!
			{
				Setup();
				Step(true);
			}
		}
	}
}

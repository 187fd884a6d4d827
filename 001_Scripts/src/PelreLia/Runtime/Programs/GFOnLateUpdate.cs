using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará, si esta activom, en cada fotograma después de la ejecucion de todos los programas OnUpdate.
	/// Program to be executed, if enabled, every frame after the execution of all OnUpdate programs.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará, si esta activom, en cada fotograma después de la ejecucion de todos los programas OnUpdate.")]
	[Help("en", "Program to be executed, if enabled, every frame after the execution of all OnUpdate programs.")]
	public sealed class OnLateUpdate : CyclicProgram
	{
		/// <summary>
		/// Runs every frame after Update. It does nothing while enabledInEditor or rootEnabled is
		/// false.
		/// </summary>
		private void LateUpdate()
		{
			if(!enabledInEditor || !rootEnabled)
				return;
			
			Execute();
		}
	}
}

using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará, si está activo, en cada fotograma del intervalo de refresco fijado.
	/// Program to be executed, if enabled, every fixed framerate frame.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará, si está activo, en cada fotograma del intervalo de refresco fijado.")]
	[Help("en", "Program to be executed, if enabled, every fixed framerate frame.")]
	public sealed class OnFixedUpdate : CyclicProgram
	{
		/// <summary>
		/// Runs once per physics step. It does nothing while enabledInEditor or rootEnabled is
		/// false.
		/// </summary>
		private void FixedUpdate()
		{
			if(!enabledInEditor || !rootEnabled)
				return;
			
			Execute();
		}
	}
}

using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará una vez el GameObject sea destruido.
	/// Program to be executed once the GameObject is destroyed.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará una vez el GameObject sea destruido.")]
	[Help("en", "Program to be executed once the GameObject is destroyed.")]
	public sealed class OnDestroy : OnDestroyProgram
	{
		/// <summary>
		/// Always ephemeral for this program.
		/// </summary>
		public override bool ephemeral
		{
			get { return true; }
		}

		private void Update()
		{
			// Método vacío para permitir el enable/disable del programa
            // Empty method to allow program enable/disable.
		}

		/// <summary>
		/// Never loops into a later frame, because it runs once as its GameObject is destroyed.
		/// </summary>
		protected override bool LoopInNextFrame()
		{
			return false;
		}
	}
}

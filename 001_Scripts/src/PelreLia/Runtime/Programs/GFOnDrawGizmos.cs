using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Usa este programa para dibujar tus propios gizmos en la vista de escena.
	/// Use this program to draw your own gizmos in the Scene view.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Usa este programa para dibujar tus propios gizmos en la vista de escena.")]
	[Help("en", "Use this program to draw your own gizmos in the Scene view.")]
	[HideInSelector]
	public sealed class OnDrawGizmos : Program, IDrawable
	{
		private void Update()
		{
			// Método vacío para permitir el enable/disable del programa
            // Empty method to allow program enable/disable.
		}

		/// <summary>
		/// Play mode executes directly. In edit mode the run goes through the executor proxy, and
		/// it is skipped while a program is already executing, so gizmo drawing never nests inside
		/// another run.
		/// </summary>
		public void DrawGizmos(bool selected)
		{
			if(!enabledInEditor)
				return;
			
			if(Application.isPlaying)
				Execute();
			else if(!ProgramExecutor.executing)
				ProgramExecutor.proxy.ExecuteProgram(this, false, false, false, true);
		}
	}
}

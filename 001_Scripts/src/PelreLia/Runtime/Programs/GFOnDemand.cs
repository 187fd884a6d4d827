using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará sólo bajo demanda (de una acción).
	/// Program that will be executed on demand (of an action).
	/// </summary>
	[AddComponentMenu("")]
	[HideInSelector]
	[Help("es", "Programa que se ejecutará sólo bajo demanda (de una acción).")]
	[Help("en", "Program that will be executed on demand (of an action).")]
	public sealed class OnDemand : Program
	{
		/// <summary>
		/// Loads the program but leaves the component disabled, so Unity never drives it. It runs
		/// only when an action asks for it.
		/// </summary>
		internal override void _OnLoad()
		{
			if(OrphanityCheck())
				return;

			_InitSequence();
			enabled = false;
			OnLoad();
		}

		/// <summary>
		/// The component itself always stays disabled. The requested state is kept only in
		/// enabledInEditor.
		/// </summary>
		public override void SetEnabled(bool enabled)
		{
			this.enabled = false;
			enabledInEditor = enabled;
		}
	}
}

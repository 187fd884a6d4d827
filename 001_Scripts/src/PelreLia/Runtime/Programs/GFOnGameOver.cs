using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se reciba una notificación por parte de GameOver.
	/// Program to be executed when a notification from GameOver is received.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando se reciba una notificación por parte de GameOver.")]
	[Help("en", "Program to be executed when a notification from GameOver is received.")]
	public sealed class OnGameOver : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Global listener only. There are no controllers or listening range here, unlike the
			// input programs.
			GameOverEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			GameOverEvent.RemoveListener(this);
		}
	}
}

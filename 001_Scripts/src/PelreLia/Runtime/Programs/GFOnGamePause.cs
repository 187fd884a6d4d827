using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el juego entre en pausa tras una notificación por parte de PauseGame.
	/// Program to be executed when the game gets paused after a notification from PauseGame.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando el juego entre en pausa tras una notificación por parte de PauseGame.")]
	[Help("en", "Program to be executed when the game gets paused after a notification from PauseGame.")]
	public sealed class OnGamePause : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Set before subscribing so the program still runs while the game is paused. It has
			// to, in order to react to the pause itself.
			ignorePause = true; // Así puede incluso detectarse a sí mismo y reaccionar.
			GamePauseEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			GamePauseEvent.RemoveListener(this);
		}
	}
}

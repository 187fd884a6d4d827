using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando el juego se reanude tras una notificación por parte de ResumeGame.
	/// Program to be executed when the game gets resume after a notification from ResumeGame.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando el juego se reanude tras una notificación por parte de ResumeGame.")]
	[Help("en", "Program to be executed when the game gets resume after a notification from ResumeGame.")]
	public sealed class OnGameResume : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Global listener only. Unlike OnGamePause, ignorePause is not set here.
			GameResumeEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			GameResumeEvent.RemoveListener(this);
		}
	}
}

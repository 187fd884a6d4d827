using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se reciba una notificación por parte de StartGame.
	/// Program to be executed when a notification from StartGame is received.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando se reciba una notificación por parte de StartGame.")]
	[Help("en", "Program to be executed when a notification from StartGame is received.")]
	public sealed class OnGameStart : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Global listener only, paired with the RemoveListener below.
			GameStartEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			GameStartEvent.RemoveListener(this);
		}
	}
}

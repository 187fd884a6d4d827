using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Programa que se ejecutará cuando se establezca o cambie el idioma activo.
	/// Program to be executed when the app language is set or changed.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Programa que se ejecutará cuando se establezca o cambie el idioma activo.")]
	[Help("en", "Program to be executed when the app language is set or changed.")]
	public sealed class OnLanguageSet : EventProgram
	{
		protected override void OnLoad()
		{
			// Makes sure GameSettings is initialized when this program loads.
			GameSettings.Init();
		}

		protected override void RegisterAsListener()
		{
			// Global listener only; a language change has no listening range.
			LanguageEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			LanguageEvent.RemoveListener(this);
		}
	}
}

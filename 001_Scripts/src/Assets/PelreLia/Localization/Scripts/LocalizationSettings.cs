using UnityEngine;
namespace PelreLia {
	/// <summary>
	/// Definition for settings related to the Localization system for PelreLia.
	/// </summary>
	[HideInSelector]
	[System.Serializable]
	public sealed class LocalizationSettings : ScriptableObject {
		#region Private Fields
		[SerializeField]
		private SystemLanguage _systemLanguage = SystemLanguage.English;

		/// <summary>
		/// The language set as default on the project inspector.
		/// </summary>
		private static Language _language;
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the Language set as default in the project inspector.
		/// </summary>
		public static Language GetDefaultLanguage () {
			// Loaded once and cached in a static for the rest of the process, so later edits to
			// the asset are not seen. If no Resources asset named "Localization" exists, the
			// default is English.
			if (_language == null) {
				LocalizationSettings settings =
					Resources.Load<LocalizationSettings> ("Localization");
				if (settings == null) { _language = Language.GetInstance (SystemLanguage.English); }
				else { _language = Language.GetInstance (settings._systemLanguage); }
			}
			return _language;
		}
		#endregion
	}
}

using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
	[RequireComponent(typeof(UnityEngine.UI.Text))]
	/// <summary>
	/// Localized text.
	/// </summary>
	public class LocalizedText : MonoBehaviour
	{
		private UnityEngine.UI.Text textObject;
		/// <summary>
		/// A placeholder key that must be replaced in the inspector.
		/// </summary>
		public string localizedKey = "INSERT_KEY_HERE";

		/// <summary>
		/// Use this for initialization
		/// </summary>
		private void Start()
		{
			textObject = GetComponent<UnityEngine.UI.Text>();

			LanguageManager languageManager = LanguageManager.Instance;
			languageManager.OnChangeLanguage += OnChangeLanguage;
			// Called once directly so the text is set at start, not only after a later change.
			OnChangeLanguage(languageManager);
		}
		/// <summary>
		/// Stops listening for language changes.
		/// </summary>
		private void OnDestroy()
		{
			// Unsubscribes only when a manager exists, so destroyed components get no callbacks.
			if (LanguageManager.HasInstance)
			{
				LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
			}
		}
		/// <summary>
		/// Updates the text for the current language.
		/// </summary>
		void OnChangeLanguage(LanguageManager languageManager)
		{
			textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
		}
	}
}

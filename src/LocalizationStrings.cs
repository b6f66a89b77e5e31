/*
 * Fills every localized `Text` label from the SmartLocalization `LanguageManager`. On Start it
 * subscribes to language changes and switches to the language saved in `GameSettings.settings`.
 * Each change event reruns LoadJazyk, which looks up each key again. Menu and pause copies of a
 * label share the same key. The music and sound toggles are built last from the current on/off
 * flags. OnDestroy removes the subscription.
 */
using System;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class LocalizationStrings : MonoBehaviour
{
	public Text Play;
	public Text Instruction;
	public Text Settings;
	public Text About;
	public Text Languges;
	public Text Backgrounds;
	public Text Select;
	public Text NadpisSettings;
	public Text NadpisInstructions;
	public Text NadpisAbout;
	public Text NadpisBackgrounds;
	public Text NadpisLanguages;

	public Text English;
	public Text Germany;
	public Text Spanish;
	public Text French;
	public Text Italy;
	public Text Brasil;

	public Text Deal;
	public Text Clear;
	public Text Hit;
	public Text Stand;
	public Text Double;
	public Text Surrender;
	public Text Split;

	public Text SpravaInsurance;
	public Text InsuranceYes;
	public Text InsuranceNo;
	public Text SpravaExit;
	public Text ExitYes;
	public Text ExitNo;

	public Text SpravaGameOver;
	public Text SpravaGameOverPlayAgain;
	public Text GameOverYes;
	public Text GameOverNo;

	public Text PauseBackgrounds;
	public Text PauseSelect;
	public Text PauseBack;
	public Text PauseExit;
	public Text PauseResume;
	public Text PauseMusic;
	public Text PauseSound;

	public Text Music;
	public Text Sound;

	public Text InstructionText;

	public Text Verzia;

	/// <summary>
	/// Set in Start; SetMusic and SetSound read the on/off suffixes through it.
	/// </summary>
	public static LanguageManager jazyky;

	private void Start(){
		jazyky = LanguageManager.Instance;
		// Subscribing before ChangeLanguage means a change event raised by that call already
		// reaches LoadJazyk.
		jazyky.OnChangeLanguage += OnChangeLanguage;
		jazyky.ChangeLanguage (GameSettings.settings.Language);

	}

	void OnChangeLanguage (LanguageManager sender)
	{
		LoadJazyk ();
	}

	void OnDestroy()
	{
		// The handler is removed only while the manager still reports an instance.
		if(LanguageManager.HasInstance)
		{
			jazyky.OnChangeLanguage -= OnChangeLanguage;
		}
	}

	/// <summary>
	/// Several keys are reused, e.g. `but_Settings` fills both the button and the `NadpisSettings`
	/// heading, and `but_Yes`/`but_No` fill all three dialogs.
	/// </summary>
	public void LoadJazyk(){
		Play.text = LanguageManager.Instance.GetTextValue ("but_Play");
		Instruction.text = LanguageManager.Instance.GetTextValue ("but_Instructions");
		Settings.text =LanguageManager.Instance.GetTextValue ("but_Settings");
		About.text = LanguageManager.Instance.GetTextValue ("but_About");
		Languges.text = LanguageManager.Instance.GetTextValue ("but_Languages");
		Backgrounds.text = LanguageManager.Instance.GetTextValue ("but_Backgrounds");
		Select.text = LanguageManager.Instance.GetTextValue ("but_Select");

		English.text = LanguageManager.Instance.GetTextValue ("but_En");
		Germany.text = LanguageManager.Instance.GetTextValue ("but_De");
		Spanish.text = LanguageManager.Instance.GetTextValue ("but_Sp");
		French.text = LanguageManager.Instance.GetTextValue ("but_Fr");
		Italy.text = LanguageManager.Instance.GetTextValue ("but_It");
		Brasil.text = LanguageManager.Instance.GetTextValue ("but_Br");

		NadpisSettings.text = LanguageManager.Instance.GetTextValue ("but_Settings");
		NadpisInstructions.text = LanguageManager.Instance.GetTextValue ("but_Instructions");
		NadpisAbout.text = LanguageManager.Instance.GetTextValue ("but_About");
		NadpisBackgrounds.text = LanguageManager.Instance.GetTextValue ("but_Backgrounds");
		NadpisLanguages.text =  LanguageManager.Instance.GetTextValue ("but_Languages");

		Deal.text =  LanguageManager.Instance.GetTextValue ("but_Deal");
		Clear.text =  LanguageManager.Instance.GetTextValue ("but_Clear");
		Hit.text =  LanguageManager.Instance.GetTextValue ("but_Hit");
		Stand.text =  LanguageManager.Instance.GetTextValue ("but_Stand");
		Double.text =  LanguageManager.Instance.GetTextValue ("but_Double");
		Surrender.text =  LanguageManager.Instance.GetTextValue ("but_Surrender");
		Split.text =  LanguageManager.Instance.GetTextValue ("but_Split");

		SpravaInsurance.text = LanguageManager.Instance.GetTextValue ("tex_Insurance");
		InsuranceYes.text= LanguageManager.Instance.GetTextValue ("but_Yes");
		InsuranceNo.text =  LanguageManager.Instance.GetTextValue ("but_No");

		SpravaExit.text = LanguageManager.Instance.GetTextValue ("tex_ExitGame");
		ExitYes.text = LanguageManager.Instance.GetTextValue ("but_Yes");
		ExitNo.text =  LanguageManager.Instance.GetTextValue ("but_No");

		SpravaGameOver.text = LanguageManager.Instance.GetTextValue ("tex_GameOver");
		SpravaGameOverPlayAgain.text = LanguageManager.Instance.GetTextValue ("tex_PlayAgain");
		GameOverYes.text = LanguageManager.Instance.GetTextValue ("but_Yes");
		GameOverNo.text =  LanguageManager.Instance.GetTextValue ("but_No");

		PauseBackgrounds.text =  LanguageManager.Instance.GetTextValue ("but_Backgrounds");
		PauseSelect.text =  LanguageManager.Instance.GetTextValue ("but_Select");
		PauseBack.text =  LanguageManager.Instance.GetTextValue ("but_Back");
		PauseExit.text =  LanguageManager.Instance.GetTextValue ("but_Exit");
		PauseResume.text = LanguageManager.Instance.GetTextValue ("but_Resume");

		InstructionText.text = LanguageManager.Instance.GetTextValue ("tex_Instructions");

		// The version number is appended after the localized prefix.
		Verzia.text = LanguageManager.Instance.GetTextValue ("tex_Version") + " 1.0.1";
		// The toggle labels read `GameSettings.settings` at the moment of the language change.
		SetSound ();
		SetMusic ();
	}

	private void SetMusic(){
		if (GameSettings.settings.Music) {
			// Each label is built as the `but_Music` text, a space, then `tex_On` or `tex_Off`.
			Music.text =  LanguageManager.Instance.GetTextValue ("but_Music") + " "+ jazyky.GetTextValue ("tex_On");
			PauseMusic.text =  LanguageManager.Instance.GetTextValue ("but_Music") + " "+ jazyky.GetTextValue ("tex_On");
		} else {
			Music.text =  LanguageManager.Instance.GetTextValue ("but_Music") + " "+ jazyky.GetTextValue ("tex_Off");
			PauseMusic.text =  LanguageManager.Instance.GetTextValue ("but_Music") + " "+ jazyky.GetTextValue ("tex_Off");
		}
	}

	private void SetSound(){
		if (GameSettings.settings.Sounds) {
			Sound.text =  LanguageManager.Instance.GetTextValue ("but_Sound")+ " "+ jazyky.GetTextValue ("tex_On");
			PauseSound.text =  LanguageManager.Instance.GetTextValue ("but_Sound")+ " "+ jazyky.GetTextValue ("tex_On");
		} else {
			Sound.text =  LanguageManager.Instance.GetTextValue ("but_Sound")+ " "+ jazyky.GetTextValue ("tex_Off");
			PauseSound.text =  LanguageManager.Instance.GetTextValue ("but_Sound")+ " "+ jazyky.GetTextValue ("tex_Off");
		}
	}
}

/*
 * Keeps one persistent settings object that loads and saves `SettingsData` as JSON in
 * `settings.json` under the platform's persistent data path. It applies the chosen background
 * index to sprites and UI colours, and the music and sound flags to mixer volumes. The background
 * index selects from `Pozadia`, `farby` and `farbyNadpis`, so it must be valid in each. `JePausa`
 * is a separate static flag.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.IO;
using UnityEngine.UI;


public class GameSettings : MonoBehaviour {

	//hudba aj zvuky
	public AudioMixer Master;
	public Sprite[]  Pozadia;
	public Image Pozadie;
	public Image Ziara;
	public Image[] Ramy;
	public Image[] Vyplne;
	public FarbaNadpisu[] farbyNadpis;

	public int KreditHraca = 1000;

	public static GameSettings gameSettings;

	public static Sprite SelectedBackGround;
	/// <summary>
	/// Indexed by `settings.Background`, like `Pozadia` and `farbyNadpis`.
	/// </summary>
	private string[] farby = new string[] {"#FAFD39FF","#FCFF3BFF","#4494B5FF","#4494B5FF","#4BF0D4FF","#DB701BFF"};

	private string cesta = "/settings.json";

	/// <summary>
	/// Holds defaults until Load replaces it from file or with freshly built values.
	/// </summary>
	public static SettingsData settings = new SettingsData();

	public static bool JePausa = false;

	public static void Pause(){
		JePausa = true;
	}

	public static void Play(){
		JePausa = false;
	}

	public static void ZmenitPausa(){
		JePausa = !JePausa;
	}

	void Awake(){
		// The first instance survives scene loads and loads settings; later copies destroy
		// themselves so `gameSettings` keeps pointing at the first.
		if (gameSettings == null) {
			DontDestroyOnLoad (gameObject);
			gameSettings = this;
			Load ();
		} else if (gameSettings != this) {
			Destroy (gameObject);
		}
	}

	public void Save(){
		string json = JsonUtility.ToJson (settings);
		File.WriteAllText (Application.persistentDataPath + cesta, json);
	}

	public void Load(){
		if (File.Exists (Application.persistentDataPath + cesta)) {
			string json = File.ReadAllText (Application.persistentDataPath + cesta);
			settings = JsonUtility.FromJson<SettingsData> (json);
			SelectedBackGround = Pozadia [settings.Background];
			Pozadie.sprite = SelectedBackGround;
			nastavitFarby ();
			// Saved credit is pushed into the player only when a file exists; otherwise defaults
			// are built in memory and nothing is written until a Save.
			Hrac.Kredit = settings.Kredit;
		}
		else{
			SettingsData nastavenia = new SettingsData ();
			nastavenia.Kredit = KreditHraca;
			nastavenia.Background = 0;
			nastavenia.Music = true;
			nastavenia.Sounds = true;
			nastavenia.Language = "en";
			settings = nastavenia;
			SelectedBackGround = Pozadia [settings.Background];
			nastavitFarby ();
		}
		// Volumes are applied on both paths.
		LoadMusicSounds ();
	}

	public Sprite  GetSelectedBackground(int pozadie){
		return Pozadia [pozadie];
	}

	public Sprite  GetBackground(){
		return Pozadia [settings.Background];
	}

	public Color GetColor(){
		Color farba;
		ColorUtility.TryParseHtmlString (farby [settings.Background], out farba); 
		return farba;
	}

	public Color GetColorVypln(){
		Color farba;
		ColorUtility.TryParseHtmlString (farbyNadpis[settings.Background].Vypln, out farba); 
		return farba;
	}

	public Color GetColorRam(){
		Color farba;
		ColorUtility.TryParseHtmlString (farbyNadpis[settings.Background].Ram, out farba); 
		return farba;
	}

	public void SaveBackground(int pozadie){
		settings.Background = pozadie;
		SelectedBackGround = Pozadia [settings.Background];
		nastavitFarby ();
		Save ();
	}

	private void nastavitFarby(){
		Ziara.color = GetColor ();
		// `Ramy` is indexed with the length of `Vyplne`, so it must have at least as many entries.
		for (int i = 0; i < Vyplne.Length; i++) {
			Vyplne [i].color = GetColorVypln();
			Ramy [i].color = GetColorRam ();
		}
	}

	public void SaveMusic(){
		settings.Music = !settings.Music;
		if (settings.Music) {
			// Exposed mixer parameters in decibels: music on is -20, sound on is 0, and -80 is
			// used for off.
			Master.SetFloat ("volumeMusic", -20);
		} else {
			Master.SetFloat ("volumeMusic", -80);
		}
		Save ();
	}

	public void SaveSound(){
		settings.Sounds = !settings.Sounds;
		if (settings.Sounds) {
			Master.SetFloat ("volumeSounds", 0);
		} else {
			Master.SetFloat ("volumeSounds", -80);
		}
		Save ();
	}

	public void SaveKredit(){
		// The cast drops any fraction, e.g. a credit of 1012.5 is saved as 1012.
		settings.Kredit = (int)Hrac.Kredit;
		Save ();
	}

	public void SaveLanguage(string language){
		settings.Language = language;
		Save ();
	}

	public void LoadMusicSounds(){
		if (settings.Music) {
			Master.SetFloat("volumeMusic",-20);
		} else {
			Master.SetFloat("volumeMusic",-80);
		}
		if (settings.Sounds) {
			Master.SetFloat("volumeSounds",0);
		} else {
			Master.SetFloat("volumeSounds",-80);
		}
	}

}

/// <summary>
/// Serializable so JsonUtility writes and reads its public fields.
/// </summary>
[System.Serializable]
public class SettingsData{
	
	public bool Music;
	public bool Sounds;
	public int Background;
	public int Kredit;
	public string Language = "en";

}

/*
 * Handles the main-menu buttons: OnClick receives a screen id as an int, does any preparation that
 * screen needs and then asks ScreenManager to switch to it. The music, sound and language buttons
 * save through GameSettings, and the toggles rebuild their localized labels. Escape quits the
 * application only while ScreenManager reports the Menu screen as current.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class ScreenEvents : MonoBehaviour
{
    [SerializeField]
    public Text TextMusic;
    [SerializeField]
    public Text TextSound;
    [SerializeField]
    public ScrollEffect ScrollEfekt;   //okna po kliknutí na background
    [SerializeField]
    public Sprava otazkaExit;
    [SerializeField]
    public GameObject Pausa;
    [SerializeField]
    public RectTransform Instruction; //schovánie inštrukcie

    void Start()
    {
        // The labels are built from GameSettings.settings as it stands before LoadMusicSounds is
        // called.
        SetMusic(false);
        SetSound(false);
        GameSettings.gameSettings.LoadMusicSounds();
    }

    void Update()
    {
        // On any other screen, this component ignores Escape.
        if(ScreenManager.screenManager.AktualnyScreen==ScreenType.Menu)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// kam is compared with ScreenType values cast to int. For Settings, ScrollEfekt.Zobrazit runs
    /// and both labels are refreshed before the switch. For Instructions, the panel is repositioned
    /// first. A value that matches no screen type still reaches ScreenManager.
    /// </summary>
    public void OnClick(int kam)
    {
        if(kam==(int)ScreenType.Settings)
        {
            ScrollEfekt.Zobrazit();
        }
        if(kam==(int)ScreenType.Instructions)
        {
            Instruction.anchoredPosition = new Vector2(0, 0);  //aby bola pripravena na rozbalenie
        }
        if(kam==(int)ScreenType.Settings)
        {
            SetMusic(false);
            SetSound(false);
        }
       
        ScreenManager.screenManager.Zobrazit(kam);
    }

    public void OnLanguageClick(string jazyk)
    {
        // The language is applied before it is saved, and both calls receive the same jazyk
        // string.
        LocalizationStrings.jazyky.ChangeLanguage(jazyk);
        GameSettings.gameSettings.SaveLanguage(jazyk);
    }

    public void OnMusicClick()
    {
        SetMusic(true);
    }

    public void OnSoundClick()
    {
        SetSound(true);
    }


    public void OnBackgroundClick()
    {
        // Passing true to Skryt matches the path PauseEvent.ClickOK uses, and then the Settings
        // screen is shown again.
        ScrollEfekt.Skryt(true);
        ScreenManager.screenManager.Zobrazit(ScreenType.Settings);
    }

    public void ClickYes()
    {
        Application.Quit();
    }
     public void ClickNo()
    {
        otazkaExit.Hide();

    }

    private void SetMusic(bool zmenit)
    {
        if (zmenit) { GameSettings.gameSettings.SaveMusic(); }

        if (GameSettings.settings.Music == true)
        {
             TextMusic.text = LanguageManager.Instance.GetTextValue("but_Music")+" "+LanguageManager.Instance.GetTextValue("tex_On");
        }
        else
        {
            TextMusic.text = LanguageManager.Instance.GetTextValue("but_Music")+" "+LanguageManager.Instance.GetTextValue("tex_Off");  
        }
    }

    private void SetSound(bool zmenit)
    {
        if (zmenit) { GameSettings.gameSettings.SaveSound(); }

        if (GameSettings.settings.Sounds == true)
        {
            TextSound.text =  LanguageManager.Instance.GetTextValue("but_Sound") + " " + LanguageManager.Instance.GetTextValue("tex_On");
        }
        else
        {
            TextSound.text = LanguageManager.Instance.GetTextValue("but_Sound") + " " +LanguageManager.Instance.GetTextValue("tex_Off");
        }
    }
}

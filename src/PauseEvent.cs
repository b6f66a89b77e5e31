/*
 * Runs an in-game pause panel by firing Animator triggers on this GameObject, keeping
 * jePausaMenuZobrazene and the active state of PozadiePauza in step with those triggers. The music
 * and sound buttons save through GameSettings and then rebuild their labels from LanguageManager,
 * so each label is built from the stored flag. Leaving for the menu, directly or through the exit
 * prompt, resets the pause state, hides the buttons through PohybTlacitka and hands control to
 * ScreenManager. Start must run before any click handler, because it fetches the Animator and
 * PohybTlacitka components those handlers use.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class PauseEvent : MonoBehaviour
{
    [SerializeField]
    public Text TextMusic;
    [SerializeField]
    public Text TextSound;
    [SerializeField]
    public GameObject PozadiePauza;   //textura na ktoru sa priblizi pohlad
    [SerializeField]
    public ScrollEffect Background;   //panel pozadie
    [SerializeField]
    public Sprava Exit;

    private Animator anima;
    private PohybTlacitka pohybTlacitka;

    [HideInInspector]
    public bool jePausaMenuZobrazene;
    private bool jeBackgroundsMenuZobrazene;


    /// <summary>
    /// Components come from this same GameObject; if either is missing, the click handlers that use
    /// it will fail.
    /// </summary>
    void Start()
    {
        anima = GetComponent<Animator>();
        pohybTlacitka = GetComponent<PohybTlacitka>();

        jePausaMenuZobrazene = false;
        jeBackgroundsMenuZobrazene = false;
        PozadiePauza.gameObject.SetActive(false);
 
        // Passing false only reads the stored settings to build the labels and does not save
        // anything.
        SetSound(false);
        SetMusic(false);
    }

    void Update()
    {
    }

   /// <summary>
   /// Toggles on jePausaMenuZobrazene: a first click fires "show" and a second fires "hide". The
   /// flag and PozadiePauza must change together or the next click fires the wrong trigger.
   /// </summary>
   public void ClickPausa()
    {
        if (jePausaMenuZobrazene==true)
        {
            anima.SetTrigger("hide");
            jePausaMenuZobrazene = false;
            PozadiePauza.gameObject.SetActive(false);
        }
        else
        {
            anima.SetTrigger("show");
            jePausaMenuZobrazene = true;
            PozadiePauza.gameObject.SetActive(true);
            // The labels are rebuilt each time the panel opens, so they match the current settings
            // and language.
            SetMusic(false);
            SetSound(false);
        }
    }

    public void ClickMusic()
    {
        SetMusic(true);
    }

    public void ClickSound()
    {
        SetSound(true);
    }

    /// <summary>
    /// The flag is cleared so that a later ClickPausa opens the panel instead of closing it.
    /// ScreenManager then hides every other shown screen.
    /// </summary>
    public void ClickMenu()  //vyber umiestnenia a zrusenie
    {
        anima.SetTrigger("menu");
        jePausaMenuZobrazene = false;
        PozadiePauza.SetActive(false);
        Hide();
        ScreenManager.screenManager.Zobrazit(ScreenType.Menu);  
    }


    public void ClickBackGround()
    {
        jeBackgroundsMenuZobrazene = true;
        Background.gameObject.SetActive(true);
        Background.Zobrazit();
        anima.SetTrigger("showBack");
    }

    /// <summary>
    /// ClickOK and ClickBack differ only in the argument passed to Background.Skryt.
    /// </summary>
    public void ClickOK()  //zakliknutie obrazka
    {
        jeBackgroundsMenuZobrazene = false;
        anima.SetTrigger("hideBack");
        Background.Skryt(true);    //schova panel pozadie
    }

    public void ClickBack()
    {
        jeBackgroundsMenuZobrazene = false;
        anima.SetTrigger("hideBack");
        Background.Skryt(false);
    }


   /// <summary>
   /// PozadiePauza is switched on even if the pause panel was closed, but jePausaMenuZobrazene is
   /// left as it was.
   /// </summary>
   public void ClickExit()
    {
        anima.SetTrigger("showExit");
        PozadiePauza.gameObject.SetActive(true);
        Exit.Show();
        
    }

    public void ClickExitYes()  //hide pausa -screen
    {
        Exit.Hide();
        // Reusing ClickMenu means leaving through the exit prompt follows the same reset path as
        // the menu button.
        ClickMenu();
    }

    public void ClickExitNo()
    {
        Exit.Hide();
        anima.SetTrigger("hideExit");
    }

    public void Show()
    {
        pohybTlacitka.Show();
        Background.gameObject.SetActive(false);
    }

    public void Hide()
    {
        pohybTlacitka.Hide();
        Background.gameObject.SetActive(false);
    }

    /// <summary>
    /// With zmenit true, SaveMusic runs before GameSettings.settings.Music is read, so the label
    /// comes from the value after saving. For example, with Music true the text is the "but_Music"
    /// value, a space and the "tex_On" value.
    /// </summary>
    private void SetMusic(bool zmenit)
    {
        if (zmenit) { GameSettings.gameSettings.SaveMusic(); }

        if (GameSettings.settings.Music == true)
        {
             TextMusic.text = LanguageManager.Instance.GetTextValue("but_Music")+" "+LanguageManager.Instance.GetTextValue("tex_On");
        }
        else
        {
            TextMusic.text = LanguageManager.Instance.GetTextValue("but_Music") + " " + LanguageManager.Instance.GetTextValue("tex_Off");  
        }


    }

    /// <summary>
    /// Same pattern as SetMusic, but for the Sounds flag and TextSound.
    /// </summary>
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

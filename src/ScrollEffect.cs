/*
 * Drives the background picker. Start and Zobrazit shift the scrolling strip so that the saved
 * background index is in view. Each frame on the Backgrounds screen, or in Game after Zobrazit, it
 * watches the ButtonPozadie selection flags and swaps the preview sprite. Skryt either saves the
 * last choice or reverts the preview to the stored background.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollEffect : MonoBehaviour {

    private RectTransform rect;
    private Vector2 rozlisenie;
    private float ostava;
    private float space;
    private int ktore;
    private float sirka;
    private float kolkoMax;
    private Vector3 normalScale = new Vector3(0.9f, 0.65f ,1);
    private Vector3 velkeScale = new Vector3(1.2f, 0.8f, 1);
    private Vector3 aktualneScale;
    private bool JeVpravo = true;
    private bool obnovit;
    public Image pozadie;
    public ButtonPozadie[] Pozadia;
    [HideInInspector]
    public int PosledneVybranePozadie;
    private bool nove = false;
    private float kolko;
    private float stareX;

	// Use this for initialization
	void Start () {
        rect = GetComponent<RectTransform>();
        rozlisenie = new Vector2(Screen.width, Screen.height);
        space = GetComponent<HorizontalLayoutGroup>().spacing;
        // Step per background. For example, a 3000-wide strip with spacing 20 gives (3000 - 600 -
        // 100) / 6 = 383.3. Index 2 then shifts offsetMin.x to -766.7.
        sirka = (rect.rect.width - 600 - (space * 5)) /6;
       
        ostava = rect.rect.width - rozlisenie.x;
        PosledneVybranePozadie = GameSettings.settings.Background;
        
        pozadie.sprite = GameSettings.SelectedBackGround;

        rect.offsetMax = new Vector2(rect.rect.width -(PosledneVybranePozadie * (sirka)), rect.offsetMax.y );
        rect.offsetMin = new Vector2(-(PosledneVybranePozadie * (sirka)), rect.offsetMin.y);

        aktualneScale = new Vector3(velkeScale.x, velkeScale.y, velkeScale.z);

        kolko = 3200 - sirka;
        kolkoMax = 2120;
    }
	
	// Update is called once per frame
	void Update () {
        // When several buttons are flagged in one frame, the highest flagged index is applied last
        // and wins.
        if (ScreenManager.screenManager.AktualnyScreen == ScreenType.Backgrounds || (ScreenManager.screenManager.AktualnyScreen == ScreenType.Game && obnovit))        
        {
           for(int i = 0; i < Pozadia.Length; i++)
            {
                if (Pozadia[i].JeVybrane)
                {
                    // The sprite is only reassigned when the selection changes, not every frame.
                    if(PosledneVybranePozadie != i)
                    {
                        pozadie.sprite = GameSettings.gameSettings.GetSelectedBackground(i);
                        PosledneVybranePozadie = i;
                    }
                }
            }
        }        
	}

    public void Zobrazit()
    {
        PosledneVybranePozadie = GameSettings.settings.Background;
        // Uses the spacing read in Start, so Start must have run first.
        rect = GetComponent<RectTransform>();
        sirka = (rect.rect.width - 600 - (space * 5)) / 6;
        rect.offsetMax = new Vector2(rect.rect.width - (PosledneVybranePozadie * (sirka)), rect.offsetMax.y);
        rect.offsetMin = new Vector2(-(PosledneVybranePozadie * (sirka)), rect.offsetMin.y);
        obnovit = true;
    }

    public void Skryt(bool ulozit)
    {
        obnovit = false;
        if (ulozit)
        {
            // Saving keeps the previewed choice. Otherwise the preview goes back to whatever
            // GameSettings holds.
            GameSettings.gameSettings.SaveBackground(PosledneVybranePozadie);
        }
        else
        {
            pozadie.sprite = GameSettings.gameSettings.GetBackground();
        }
    }
}

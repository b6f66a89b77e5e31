/*
 * Each frame while Spodok is visible, finds the last chip the player's Kredit covers, shows it
 * with up to four chips below it, and centres that row on a 1080-wide layout. While Spodok is
 * hidden, the chips are left as they are and image is shown instead. Zistit fills najvysia, the
 * layout loop consumes it, and the width and offset for centring are then recomputed from how many
 * chips were placed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelZetony : MonoBehaviour {

    public PohybTlacitka Spodok;
    public Image image;

    public ZetonButton[] ButtonZetony;
    public float medzera = 20;

    private RectTransform[] r;
    private int pocetAktivnych;
    private int najvysia = 5;
    private int pocet;
    private float sirka;
    private float oKolko;
    private float offset;
    private float sirkaZetonu;
	// Use this for initialization
	void Start () {
        r = new RectTransform[ButtonZetony.Length];
        for (int i = 0; i < ButtonZetony.Length; i++)
        {
            r[i] = ButtonZetony[i].GetComponent<RectTransform>();
        }

        // Requires at least one chip; all chips are assumed to share the first one's width.
        sirkaZetonu = r[0].rect.width;
        pocet = 5;
        // Example: chips 100 wide with medzera 20 give sirka 580, offset 250 and oKolko 120. The
        // chips then land at x = 240, 120, 0, -120 and -240, centred on zero.
        sirka = (pocet * (sirkaZetonu + medzera)) - medzera;
        offset = (1080.0f - sirka)/2;
        oKolko = sirkaZetonu + medzera;

        Zistit();

        najvysia = 5;

        pocetAktivnych = 0;

        // Walking downward gives the highest shown chip slot 0, the rightmost one. Each lower chip
        // steps left by oKolko.
        for (int i = ButtonZetony.Length - 1; i >= 0; i--)
        {
            if (najvysia >= 0)
            {                
                // This window holds at most five indices, najvysia-4 to najvysia. When najvysia is
                // below 4 fewer chips appear, and offset widens to keep them centred.
                if (i >= najvysia - 4 && i <= najvysia)
                {
                    ButtonZetony[i].gameObject.SetActive(true);
                    r[i].anchoredPosition = new Vector2(540 - pocetAktivnych * oKolko - (sirkaZetonu) / 2 - offset, r[i].anchoredPosition.y);
                    pocetAktivnych++;

                }
                else
                {
                    ButtonZetony[i].gameObject.SetActive(false);
                }
            }else
            {
                ButtonZetony[i].gameObject.SetActive( false);
            }
        }
    }

    // Update is called once per frame
    void Update () {
        if (!Spodok.IsVisible)
        {
            image.gameObject.SetActive(true);
            return;
        }
        else
        {
            image.gameObject.SetActive(false);
        }

        Zistit();       

        pocetAktivnych = 0;

        for (int i = ButtonZetony.Length - 1; i >= 0; i--)
        {
            if (najvysia >= 0)
            {
                if (i >= najvysia - 4 && i <= najvysia)
                {
                    ButtonZetony[i].gameObject.SetActive(true);
                    r[i].anchoredPosition = new Vector2(540 - ((pocetAktivnych * oKolko) + (sirkaZetonu / 2)) - offset, r[i].anchoredPosition.y);
                    pocetAktivnych++;

                }
                else
                {
                    ButtonZetony[i].gameObject.SetActive(false);
                }
            }
            else
            {
                ButtonZetony[i].gameObject.SetActive(false);
            }
        }

        // The offset is rebuilt after placement, so a change in chip count is re-centred on the
        // next frame.
        pocet = pocetAktivnych;
        sirka = (pocet * (sirkaZetonu + medzera)) - medzera;
        offset = (1080.0f - sirka) / 2;
    }

    /// <summary>
    /// Picks the last index whose Hodnota the credit covers, or -1 when none does.
    /// </summary>
    private void Zistit()
    {
        najvysia = -1;
        for (int i = 0; i < ButtonZetony.Length; i++)
        {
            if (Hrac.Kredit >= ButtonZetony[i].Hodnota)
            {
                najvysia = i;
            }
        }
        // Zero or negative credit hides every chip, even one with a Hodnota of zero or less.
        if (Hrac.Kredit <= 0)
            najvysia = -1;
    }

}

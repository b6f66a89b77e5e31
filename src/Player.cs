/*
 * Manages one blackjack hand: it lays dealt card objects out in a fanned row, keeps their point
 * totals and updates a score label. Dealing goes through VybratKartu, which only records the card
 * and sets the pootocit stage. Update then tilts the layout, parents the card, tells its KartaGame
 * where to travel and moves on to the next slot. When a card reports arrival, the hand recounts,
 * refreshes the label and raises kartaDosla, so callers deal the next card only from that event.
 * NoveKolo destroys the cards and restores the layout values captured in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
    public TypHraca DruhHraca;
    bool mozeBytSplitHra;
    int body;
    int pocetEso;
    /// <summary>
    /// Two totals: [0] counts every ace as 1, and [1] counts one ace as 11, or holds -1 when that
    /// total is not possible or not needed.
    /// </summary>
    int[] moznostiBodov;
    Vector3 povodnaPoloha;
    Vector3 povodnaPolohaKartyLayout;
    GameObject vybranaKarta;
    public KruhPreZetony KruhZetony;

    KartaGame k;
    [HideInInspector]
    public List<GameObject> karty;
    int pocetKariet;
    public Transform KartyPoloha;
    Vector3 poloha;
    float uhol;
    public float OffsetUhol;
    public float OffsetX;
    /// <summary>
    /// Deal stage run by Update: 0 is idle, 1 tilts the layout, 2 places the card.
    /// </summary>
    int pootocit;
    float uholO;
    bool OtocitNaKonci;
    Vector3 kam;


    bool otocit = true;
    Quaternion uholOtocit = Quaternion.identity;

    /// <summary>
    /// Deck index for the next card; -1 means the next card is taken from BalicekKariet without an
    /// index.
    /// </summary>
    int KtoruKartu = -1;
    public Body bodyText;

    public AudioClip flipAudio;
    public AudioClip swipeAudio;
    AudioSource audio;

    // Use this for initialization
    void Start()
    {
        karty = new List<GameObject>();
        moznostiBodov = new int[2];
        pocetEso = 0;
        audio = GetComponent<AudioSource>();
        povodnaPoloha = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        povodnaPolohaKartyLayout = new Vector3(KartyPoloha.position.x, KartyPoloha.position.y, KartyPoloha.position.z);
        poloha = KartyPoloha.position;
        uhol = 0;
        // A pc hand starts with idePc set, so only its first card's value is shown until
        // OtocitPoslednuKartu clears it.
        if (DruhHraca == TypHraca.pc)
            idePc = true;
        else idePc = false;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, no animation or deal stage advances.
        if (GameSettings.JePausa)
            return;

        if (otocit)
        {
            KartyPoloha.transform.rotation = Quaternion.Lerp(KartyPoloha.transform.rotation, uholOtocit, Time.deltaTime * 4);
            // Unity's quaternion == is approximate, so the easing Lerp eventually counts as
            // arrived and stops.
            if (KartyPoloha.transform.rotation == uholOtocit)
                otocit = false;
        }
        if (pootocit == 1)
        {
            // The layout tilts by another OffsetUhol only when two or more cards are already
            // placed; either way the card is placed on the next frame.
            if (pocetKariet > 1)
            {
                otocit = true;
                uholO += OffsetUhol;
                uholOtocit = Quaternion.AngleAxis(uholO, Vector3.forward);
                pootocit = 2;
            }
            else pootocit = 2;
        }
        else if (pootocit == 2)
        {
            vybranaKarta.transform.SetParent(KartyPoloha);
            karty.Add(vybranaKarta);
            k = vybranaKarta.GetComponent<KartaGame>();
            // The handler is subscribed before the card starts moving so its arrival is heard; k
            // keeps this card so the handler can unsubscribe from it.
            k.UdalostKartaDosla += new KartaDelegat(K_UdalostKartaDosla);
            if (KtoruKartu >= 0)
                k.VybratKartu(BalicekKariet.GetKartu(KtoruKartu), poloha, uhol, OtocitNaKonci); 
            else k.VybratKartu(BalicekKariet.GetKartu(), poloha, uhol, OtocitNaKonci);
            pocetKariet++;
            // Next slot: each card sits OffsetUhol further rotated, OffsetX further left and 0.001
            // lower in z than the one before, so cards get distinct depths.
            uhol -= OffsetUhol;
            poloha.x -= OffsetX;
            poloha.z -= 0.001f;

            pootocit = 0;
        }

        if (posunut)
        {
            KartyPoloha.position = Vector3.Lerp(KartyPoloha.position, kam, Time.deltaTime * 5);
            if (KartyPoloha.position == kam)
                posunut = false;
        }
        
    }

    public event kartaDosla kartaDosla;


    void K_UdalostKartaDosla()
    {
        // Unsubscribes so each card raises this handler once, using k, which still refers to the
        // last dealt card.
        k.UdalostKartaDosla -= new KartaDelegat(K_UdalostKartaDosla);
        zratatBody();

        // A pc hand still hiding a card shows only its first card's value; otherwise the full
        // total is shown and the flip sound plays.
        if (DruhHraca == TypHraca.pc && idePc)
            bodyText.NastavitText(GetBodyPrvejKarty());
        else
        {
            bodyText.NastavitText(GetBodyText());
            audio.PlayOneShot(flipAudio);
        }
        if (kartaDosla != null)
            kartaDosla(false);
    }

    public void ZobrazitBody()
    {
        bodyText.gameObject.SetActive(true);
        bodyText.Zobrazit(gameObject.transform.position);
    }

    bool posunut;
    bool idePc;

    public event kartaDosla kartaSaOtocila;

    public void VybratKartu(GameObject vybKarta, Karta karta)
    {
        vybranaKarta = vybKarta;
        OtocitNaKonci = false;
        KtoruKartu = -1;
        vybranaKarta.transform.SetParent(KartyPoloha);
        karty.Add(vybranaKarta);
        k = vybranaKarta.GetComponent<KartaGame>();
        k.UdalostKartaDosla += new KartaDelegat(K_UdalostKartaDosla);
        // Split overload: the card data is placed at once through VybratKartuSplit, with no layout
        // tilt, no slide and no wait for Update.
        k.VybratKartuSplit(karta, poloha);
        pocetKariet++;
        uhol -= OffsetUhol;
        poloha.x -= OffsetX;
        pootocit = 0;
        audio.PlayOneShot(swipeAudio);
    }


    public void VybratKartu(GameObject vybKarta, bool otocitNaKonci)
    {
        vybranaKarta = vybKarta;
        OtocitNaKonci = otocitNaKonci;
        KtoruKartu = -1;
        // Slides the whole layout right by half OffsetX, while each new card goes a full OffsetX
        // left, so the row stays roughly centred as it grows.
        kam = new Vector3(KartyPoloha.position.x + OffsetX / 2, KartyPoloha.position.y, KartyPoloha.position.z);
        posunut = true;
        
        pootocit = 1;
        audio.PlayOneShot(swipeAudio);
    }

    /// <summary>
    /// Like the overload above, but it deals a given deck index and plays no swipe sound.
    /// </summary>
    public void VybratKartu(GameObject vybKarta, bool otocitNaKonci, int index)
    {
        vybranaKarta = vybKarta;
        OtocitNaKonci = otocitNaKonci;
        KtoruKartu = index;
        kam = new Vector3(KartyPoloha.position.x + OffsetX / 2, KartyPoloha.position.y, KartyPoloha.position.z);
        posunut = true;

        pootocit = 1;
    }

    public void OtocitPoslednuKartu()
    {
        // Turns the last card by 180 degrees; the totals are recounted once it reports the flip
        // finished.
        karty[karty.Count - 1].GetComponent<KartaGame>().FlipTo(180f);
        karty[karty.Count - 1].GetComponent<KartaGame>().UdalostKartaSaOtocila += new KartaDelegat(Player_UdalostKartaSaOtocila);

        // Clearing idePc makes later arrivals show the full total for a pc hand.
        idePc = false;
        audio.PlayOneShot(flipAudio);
    }

    void Player_UdalostKartaSaOtocila()
    {
        karty[karty.Count - 1].GetComponent<KartaGame>().UdalostKartaSaOtocila -= new KartaDelegat(Player_UdalostKartaSaOtocila);
        zratatBody();
        if (DruhHraca == TypHraca.pc && !idePc)
            bodyText.NastavitText(GetBodyText());
        if (kartaSaOtocila != null)
            kartaSaOtocila(false);
    }

    public void NoveKolo()
    {
        gameObject.SetActive(true);
        for (int i = 0; i < karty.Count; i++)
            DestroyObject(karty[i]);
        karty = new List<GameObject>();
        k = null;
        pocetKariet = 0;
        vybranaKarta = null;
        moznostiBodov = new int[2];
        pocetEso = 0;

        //povodne
        transform.position = povodnaPoloha;
        KartyPoloha.transform.rotation = Quaternion.identity;
        KartyPoloha.transform.localPosition = Vector3.zero;
        KartyPoloha.transform.position = povodnaPolohaKartyLayout;
        poloha = KartyPoloha.position;
        pootocit = 0;
        otocit = false;

        uhol = 0;
        uholO = 0;

        uholOtocit = Quaternion.identity;
        mozeBytSplitHra = false;
        bodyText.Skryt();
        if (DruhHraca == TypHraca.pc)
            idePc = true;
        else idePc = false;

        if(GetComponentInChildren<VysledokSplit>() != null)
            GetComponentInChildren<VysledokSplit>().Skryt();
    }

    /// <summary>
    /// Recounts from every card: non-aces add their hodnota, each ace adds 1, and the second total
    /// adds 10 more for one ace. Example: an ace and a card worth 7 give [0]=8 and [1]=18. Two aces
    /// and a 9 give 11 and 21, which collapses to [0]=21 and [1]=-1. A second total above 21
    /// becomes -1.
    /// </summary>
    void zratatBody()
    {
        int pocetPrvejEso = 0;
        body = 0;
        foreach (GameObject g in karty)
        {
            if (g.GetComponent<KartaGame>().karta.nazov == "eso")
            {
                pocetPrvejEso++;
            }
            else body += g.GetComponent<KartaGame>().karta.hodnota;
        }

        pocetEso = pocetPrvejEso;

        if (pocetPrvejEso > 0)
        {
            moznostiBodov[0] = pocetPrvejEso + body;
            moznostiBodov[1] = 10 + pocetPrvejEso + body;
            if (moznostiBodov[1] > 21)
                moznostiBodov[1] = -1;
            else if (moznostiBodov[1] == 21)
            {
                moznostiBodov[0] = 21;
                moznostiBodov[1] = -1;
                // Only in this case is body set to 21; otherwise it keeps the sum of the non-ace
                // cards.
                body = moznostiBodov[0];
            }
            else
            {
                moznostiBodov[0] = pocetPrvejEso + body;
                moznostiBodov[1] = 10 + pocetPrvejEso + body;
            }
        }
        else
        {
            moznostiBodov[0] = body;
            moznostiBodov[1] = -1;
        }
    }

    public int[] GetMoznostiBodov()
    {
        return moznostiBodov;
    }

    /// <summary>
    /// Returns the soft total, moznostiBodov[1], where one exists, else the low total.
    /// </summary>
    public int GetBody()
    {
        // Recounts first, so the result follows the current cards; an ace with a 7 returns 18.
        zratatBody();
        int BodoveSkore = 0;
        
        if (moznostiBodov[1] == -1)
            BodoveSkore = moznostiBodov[0];
        else 
        {
            BodoveSkore = moznostiBodov[1];
        }

        return BodoveSkore;
    }

    public string GetBodyText()
    {
        string text = string.Empty;
        zratatBody();
        if (moznostiBodov[1] == -1)
            text = moznostiBodov[0].ToString();
        else text = moznostiBodov[0].ToString() + "/" + moznostiBodov[1].ToString();
        return text;
    }

    /// <summary>
    /// Uses the last computed totals without recounting and shows the larger one.
    /// </summary>
    public void SetBodyTextVacsiu()
    {
        string text = string.Empty;
        if (moznostiBodov[1] == -1)
            text = moznostiBodov[0].ToString();
        else if (moznostiBodov[1] > moznostiBodov[0])
            text = moznostiBodov[1].ToString();
        else text = moznostiBodov[0].ToString();
        bodyText.NastavitText(text);
    }

    public string GetBodyPrvejKarty()
    {
        string text = string.Empty;
        if(karty[0] != null)
        {
            Karta k = karty[0].GetComponent<KartaGame>().karta;
            // An ace is shown with both of its possible values.
            if (k.nazov == "eso")
                text = "1/11";
            else text = k.hodnota.ToString();
        }
        
        return text;
    }

    public bool JeSplit()
    {
        if (karty.Count > 1)
        {
            // Only hodnota is compared, so two different cards that are both worth 10 also allow a
            // split.
            if (karty[0].GetComponent<KartaGame>().karta.hodnota == karty[1].GetComponent<KartaGame>().karta.hodnota)
            {
                mozeBytSplitHra = true;
                return true;
            }
            return false;
        }
        return false;
    }

    public void PosunutKarty()
    {
        // karty sa pocitaju odspoda...
        for (int i = karty.Count - 1; i >= 0; i--)
        {
            // Translate works in each card's local space by default, so the shift follows each
            // card's own rotation.
            karty[i].transform.Translate(-0.25f, 0, 0);
        }
    }

    public void ZobrazitKruhSplit()
    {
        // Hands without a chip circle are skipped.
        if(KruhZetony != null)
            KruhZetony.Zobrazit();
    }
}

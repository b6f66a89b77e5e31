/*
 * Runs a split: the player's first two cards are copied into two separate Player hands, which are
 * played one after the other and then scored against the dealer one by one. VytvoritSplitHru seeds
 * both hands, takes a second stake and points the selector at Split1. Each hand's kartaDosla
 * handler deals it a second card automatically, and once Split2 holds two cards, poradieHracov
 * becomes 1. DalsiaSplit deals to the active hand, and DostSplit moves on to the next hand or ends
 * the split; ideKarta makes both return early while a dealt card is still travelling.
 */
using UnityEngine;

public class SplitHra : MonoBehaviour
{
    Player PC;
    public GameObject BodyHraca;

    public Player Split1;
    public Player Split2;
    public Transform StartZetony;
    public Transform CielSplit1;
    public Transform CielSplit2;

    public Hra hra;

    public VybranaKopka selector;
    public float OffsetSelector = 0.5f;
    public KruhPreZetony kruh1;
    public KruhPreZetony kruh2;
    public KruhVklad kruhVklad1;
    public KruhVklad kruhVklad2;
    public VysledokSplit VysledokSplit1;
    public VysledokSplit VysledokSplit2;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Active hand: 0 while seeding, 1 or 2 for the hand in play, 3 once both are done.
    /// </summary>
    int poradieHracov;

    public void VytvoritSplitHru(Player hrac, Player pc)
    {
        PC = pc;
        // New copies rotated 180 degrees about y are created, so the original cards stay with the
        // hrac hand, which is hidden below.
        Split1.VybratKartu(Instantiate(hrac.karty[0], hrac.karty[0].transform.position, Quaternion.Euler(0, 180, 0)), hrac.karty[0].GetComponent<KartaGame>().karta);
        Split1.kartaDosla += new kartaDosla(Split1_kartaDosla);
        Split2.VybratKartu(Instantiate(hrac.karty[1], hrac.karty[1].transform.position, Quaternion.Euler(0, 180, 0)), hrac.karty[1].GetComponent<KartaGame>().karta);
        Split2.kartaDosla += new kartaDosla(Split2_kartaDosla);
        
        Split1.ZobrazitKruhSplit();
        Split2.ZobrazitKruhSplit();

        // The stake is read before Vlozit and that amount goes on both stake labels; the chips
        // move only if Vlozit returns true.
        int vklad = Hrac.Vklad;
        if (Hrac.Vlozit(Hrac.Vklad))
        {
            VlozitZetony zet = FindObjectOfType<VlozitZetony>();
            zet.MoveZetony(CielSplit1);
            zet.VlozitDvojnasobokSplit(StartZetony.position, CielSplit2);
        }

        kruhVklad1.Zobrazit();
        kruhVklad2.Zobrazit();
        kruhVklad1.text.text = vklad.ToString();
        kruhVklad2.text.text = vklad.ToString();

        Vector3 poloha = Split1.transform.position;
        poloha.y += OffsetSelector;
        selector.gameObject.SetActive(true);
        selector.gameObject.transform.position = poloha;
        selector.Zobrazit();
        hrac.gameObject.SetActive(false);
        BodyHraca.SetActive(false);
    }

    bool ideKarta;

    void Split1_kartaDosla(bool zratat)
    {
        Split1.kartaDosla -= new kartaDosla(Split1_kartaDosla);
        Split1.ZobrazitBody();
        ideKarta = false;

        // With one card the hand is still being seeded, so a second card is dealt and the handler
        // is subscribed again for it; later cards end the turn at 21 or more.
        if (Split1.karty.Count == 1)
        {
            Split1.VybratKartu(Instantiate(hra.Karta, hra.transform.position, hra.Karta.transform.rotation), true);
            Split1.kartaDosla += new kartaDosla(Split1_kartaDosla);
        }
        else if (Split1.GetBody() >= 21)
        {
            DostSplit();
        }
    }

    void Split2_kartaDosla(bool zratat)
    {
        Split2.kartaDosla -= new kartaDosla(Split2_kartaDosla);
        Split2.ZobrazitBody();
        ideKarta = false;

        if (Split2.karty.Count == 1)
        {
            Split2.VybratKartu(Instantiate(hra.Karta, hra.transform.position, hra.Karta.transform.rotation), true);
            Split2.kartaDosla += new kartaDosla(Split2_kartaDosla);
        }
        else if (Split2.karty.Count == 2)
        {
            Vector3 poloha = Split1.transform.position;
            poloha.y += OffsetSelector;
            selector.gameObject.transform.position = poloha;
            poradieHracov = 1;
        }
        else if (Split2.GetBody() >= 21)
        {
            DostSplit();
        }
    }

    public void DalsiaSplit()
    {
        if (ideKarta)
            return;

        if (poradieHracov == 1)
        {
            // A hand already at 21 or more gets no further card, and the turn passes on.
            if (Split1.GetBody() >= 21)
            {
                DostSplit();
                return;
            }
            Split1.VybratKartu(Instantiate(hra.Karta, hra.transform.position, hra.Karta.transform.rotation), true);
            Split1.kartaDosla += new kartaDosla(Split1_kartaDosla);
            // Further input is refused until the arrival handler clears this flag.
            ideKarta = true;
        }
        else if (poradieHracov == 2)
        {
            if (Split2.GetBody() >= 21)
            {
                DostSplit();
                return;
            }
            Split2.VybratKartu(Instantiate(hra.Karta, hra.transform.position, hra.Karta.transform.rotation), true);
            Split2.kartaDosla += new kartaDosla(Split2_kartaDosla);
            ideKarta = true;
        }
    }

    public void DostSplit()
    {
        if (ideKarta)
            return;

        if (poradieHracov == 1)
        {
            Vector3 poloha = Split2.transform.position;
            poloha.y += OffsetSelector;
            selector.MoveTo(poloha);
            poradieHracov = 2;
            // If Split2 already has 21 or more, the recursive call takes the poradieHracov 2
            // branch and ends the split at once.
            if (Split2.GetBody() >= 21)
            {
                DostSplit();
            }
        }
        else if (poradieHracov == 2)
        {
            // Both hands are done: udalostTlacitka is raised with split, the selector is hidden
            // and udalostSplitKoniec(true) follows.
            if (udalostTlacitka != null)
                udalostTlacitka(AkeTlacitko.split);
            poradieHracov = 3;
            selector.gameObject.SetActive(false);
            if (udalostSplitKoniec != null)
                udalostSplitKoniec(true);
        }
    }

    public event kartaDosla udalostSplitKoniec;
    public event koniecKolaVyhra udalostVysledokVyhra;

    public event zmenaTlacitka udalostTlacitka;

    public void SkontrolovatSkore(int skorePC, int pocetKarietPc)
    {
        int body1 = Split1.GetBody();
        int body2 = Split2.GetBody();

        Kontrola kont1 = new Kontrola();
        Kontrola kont2 = new Kontrola();

        Vysledok vys1 = kont1.GetVysledok(body1, Split1.karty.Count, skorePC, pocetKarietPc);
        Vysledok vys2 = kont2.GetVysledok(body2, Split2.karty.Count, skorePC, pocetKarietPc);

        VysledokSplit1.Zobrazit(vys1);
        VysledokSplit2.Zobrazit(vys2);

        // Each hand's payout is based on half of Hrac.Vklad, and the two are summed for a single
        // udalostVysledokVyhra.
        int vyhra1 = kont1.GetVyhru(Hrac.Vklad/2);
        int vyhra2 = kont2.GetVyhru(Hrac.Vklad / 2);

        int celkovaVyhra = vyhra1 + vyhra2;

        if (udalostVysledokVyhra != null)
            udalostVysledokVyhra(celkovaVyhra);
    }

    /// <summary>
    /// Resets both hands and all split visuals and returns to the seeding state.
    /// </summary>
    public void NoveKolo()
    {
        Split1.KruhZetony.Skryt();
        Split2.KruhZetony.Skryt();
        Split1.NoveKolo();
        Split2.NoveKolo();
        selector.gameObject.SetActive(false);
        kruh1.Skryt();
        kruh2.Skryt();
        VysledokSplit1.Skryt();
        VysledokSplit2.Skryt();
        poradieHracov = 0;
        ideKarta = false;
    }
}

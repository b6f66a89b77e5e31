/*
 * Runs one blackjack round between Hrac1 and the dealer PC. RozdatKarty starts the deal, which
 * alternates player and dealer cards, each waiting for its arrival callback, until four cards lie;
 * a Casovac then delays the insurance, double and split checks. Once dohratPC is set, dohratPc
 * flips the dealer's hidden card, kontrolaSkorePC draws until the dealer has 18 or more, Kontrola
 * decides the result and a second timer raises udalostVysledok. casti, tah and jeSplitHra drive
 * the frame loop, and NoveKolo resets them before the next round.
 */
using UnityEngine;
using SmartLocalization;

public class Hra : MonoBehaviour {

	public GameObject Karta;
	public Player Hrac1;
	public Player PC;

	Casovac casovac;
	Casovac cakat2x;
	public SplitHra splitHra;

	public Transform StartZetony;

	BalicekKariet balicekKariet;
	bool rozdatKarty;
	public static bool dohratPC;

	[HideInInspector]
	public bool je2x;
	[HideInInspector]
	public bool JeInsurance; 
	[HideInInspector]
	public bool JeSurrender;
	[HideInInspector]
	public int jeSplitHra; //0-nie 1- spusteny 2-skonceny

	//vysledkova cast 
	HerneCasti casti; 
	Vysledok vysledok; 

	public event koniecKola udalostVysledok;
	public event zmenaTlacitka udalostTlacitka;
	public event castiHry udalostCastiHry;

	/// <summary>
	/// tah selects the next card to deal (0 player, 1 dealer, 2 waiting), tahy counts dealt cards
	/// that have arrived, and poslednyTah remembers who got the last one so the deal alternates.
	/// </summary>
	int tah;
	int tahy; 
	int poslednyTah = -1;
	bool mozeInsurance;
	bool jeBust;

	public float casVysledok; 
	public float casRozdavanie;

	public bool IdeKarta;
	int index;

	#region Basic 

	// Use this for initialization
	void Start () 
	{
		balicekKariet = new BalicekKariet ();
		casti = HerneCasti.nic;
		vysledok = Vysledok.nic;
		casovac = new Casovac (casRozdavanie);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameSettings.JePausa) {
			return;
		}

		// While a split is running (1) this loop does nothing, not even the double timer; after it
		// ends (2) only the dealer plays.
		if (jeSplitHra == 1) { //je zapnuty split 
			return;
		} else if (jeSplitHra == 2) {
			dohratPc ();
		} else {
			RozdavanieKariet ();
			dohratPc ();
		}

		if (cakat2x != null) {
			cakat2x.Update ();
		}
	}
	#endregion

	#region Rozdavanie kariet 

	private void pridatKartuHraca( )
	{
		Hrac1.VybratKartu (Instantiate (Karta, transform.position, Karta.transform.rotation), true);
		IdeKarta = true;
		// The handler is attached per card and detaches itself, so each card triggers one arrival
		// check.
		Hrac1.kartaDosla += Hrac_kartaDosla;
	}

	private void Hrac_kartaDosla (bool zratat)
	{
		Hrac1.kartaDosla -= Hrac_kartaDosla;
		Hrac1.ZobrazitBody ();

		// During the initial deal, arrivals count toward the four dealt cards instead of checking
		// the score.
		if (rozdatKarty) { //ak sa rozdavaju 4 karty 
			KoniecRozdavania ();
		} else {
			KontrolaSkore ();
		}

		IdeKarta = false;
	}

	private void pridatKartuPc()
	{
		bool kartaPolozena = false;

		// The dealer's card gets true while fewer than two cards have arrived (its first dealt
		// card) and for every card drawn once the dealer plays; the second dealt card gets false.
		if (tahy < 2) {
			kartaPolozena = true;
		} 

		if (dohratPC) {
			kartaPolozena = true;
		}

		PC.VybratKartu (Instantiate (Karta, transform.position, Karta.transform.rotation), kartaPolozena);
		PC.kartaDosla += PC_kartaDosla;
	}

	private void PC_kartaDosla (bool zratat)
	{
		PC.kartaDosla -= PC_kartaDosla;
		PC.ZobrazitBody ();
		if (rozdatKarty) {
			KoniecRozdavania ();
		} else {
			if (dohratPC) {
				kontrolaSkorePC ();
			}
		}
	}

	private void KontrolaSkore()
	{
		int body = Hrac1.GetBody ();

		// 21 also ends the player's turn, and jeBust then stops the dealer from drawing in
		// kontrolaSkorePC.
		if (body >= 21) {
			jeBust = true;
			dohratPC = true;
		}

		// After a double the player gets one card, then the dealer plays.
		if (je2x) {
			dohratPC = true;
		}
	}
	private void kontrolaSkorePC ()
	{
		if (JeInsurance) {	//insurance a pc nema BJ
			casti = HerneCasti.kontrola;
			vysledok = Vysledok.insurance;

			casovac = new Casovac (casVysledok);
			casovac.Start ();
			casovac.udalostStop += Casovac_udalostStop;
		} else {
			//ak spustil split 

			if (jeSplitHra == 2) {
				int body = PC.GetBody ();

				// The dealer draws below 18 and stands from 18 up, so 17 draws and 18 stands; each
				// new card returns here through PC_kartaDosla.
				if (body < 18) {
					pridatKartuPc ();
				} else {
					
					splitHra.SkontrolovatSkore ( body, PC.karty.Count );
					casti = HerneCasti.koniec;
				}
			} else {
				//koniec kola 
				int bodyHrac = Hrac1.GetBody ();
				int bodyPC = PC.GetBody ();

				if (!jeBust && bodyPC < 18) {
					pridatKartuPc ();
				} else {
					Kontrola kontrola = new Kontrola ();
					vysledok = kontrola.GetVysledok (bodyHrac, Hrac1.karty.Count, bodyPC, PC.karty.Count);

					// The result timer delays reporting; its stop handler raises udalostVysledok.
					casti = HerneCasti.kontrola;
					casovac = new Casovac (casVysledok);
					casovac.Start ();
					casovac.udalostStop += Casovac_udalostStop;
				}
			}
		} 
	}
	#endregion

	#region Tlacitka

	private void jeDvaKrat ()
	{
		int body = Hrac1.GetBody ();

		if (!Hrac.JeDostKreditu ()) {
			return;
		}
			
		// Doubling is offered only on 9 to 12 points with at most two cards and enough credit.
		if (body > 8 && body < 13 && Hrac1.karty.Count < 3 && udalostTlacitka != null) {
			udalostTlacitka ( AkeTlacitko.dvaKrat );
		}
	}

	private void jeSplit()
	{
		if (!Hrac.JeDostKreditu ()) {
			return;
		}
			
		if (Hrac1.JeSplit () && udalostTlacitka != null) {
			udalostTlacitka ( AkeTlacitko.split );
		}
	}

	private bool jeInsurance (){
		if (!Hrac.JeDostKredituInsurance ()) {
			return false;
		}

		// Insurance is possible only when the dealer's first card is an ace and the credit covers
		// half the stake.
		if ( PC.karty [0].GetComponent<KartaGame> ().karta.nazov == "eso") {
			return true;
 		}

		return false;
	}
	#endregion

	#region Hra
	private void RozdavanieKariet()
	{
		if (rozdatKarty) {
			if ( casovac != null) {
				casovac.Update ();
			}

			// Each case deals one card and sets tah to 2, which blocks further dealing until
			// KoniecRozdavania picks the next side from poslednyTah.
			switch (tah) {
			case 0: 
				pridatKartuHraca ();
				poslednyTah = 0;
				tah = 2;
				break;
			case 1: 
				pridatKartuPc ();
				poslednyTah = 1;
				tah = 2;
				break;
			}
		}
	}

	private void KoniecRozdavania()
	{
		tahy ++;

		if (tahy >= 4) { //karty na zaciatku sa rozdali (2 hrac depo pc)
			// Its stop handler runs the post-deal checks after the delay.
			casovac = new Casovac (casRozdavanie);
			casovac.Start ();
			casovac.udalostStop += Casovac_udalostStop;

			tah = 2; //aby nemohla sa ryzandat dalsia karta 
			poslednyTah = -1; //pozastavenie 
		} else {
			if ( poslednyTah == 0) {
				tah = 1;
			} else if (poslednyTah == 1) {
				tah = 0;
			}
		}
	}

	private void dohratPc () {
		if (dohratPC) {
			// casti moves from nic to otocit to kontrola to koniec; otocit and koniec only wait,
			// so the flip and the draws start once.
			switch (casti) {
			case HerneCasti.nic : //otocenie karty 
				PC.OtocitPoslednuKartu ();
				PC.kartaSaOtocila += PC_kartaSaOtocila;
				casti = HerneCasti.otocit;
				break;

			case HerneCasti.otocit : //len na cakanie pri otacani 

				break;

			case HerneCasti.kontrola : //pridavanie kariet do 17 pri pc 
				casovac.Update ();
				break;

			case HerneCasti.koniec : //len tu pri splite je a necia sa mu ze spusti znovu metody dohratPC

				break;
			}
		}
	}
		
	private void PC_kartaSaOtocila (bool zratat)
	{
		PC.kartaSaOtocila -= PC_kartaSaOtocila;
		kontrolaSkorePC ();
	}
	#endregion

	#region Casovac

	/// <summary>
	/// Shared by the deal timer and the result timer, which rozdatKarty tells apart.
	/// </summary>
	void Casovac_udalostStop ()
	{		
		casovac.udalostStop -= Casovac_udalostStop;

		if ( rozdatKarty ) {
			casovac.Stop ();
			 
			KontrolaSkore ();
			 
			rozdatKarty = false;

			// If the dealt cards already gave the player 21 or more, the dealer plays and no
			// question is raised.
			if (dohratPC) {
				return;
			}

			if ( jeInsurance () ) {
				if ( udalostCastiHry != null ) {
					udalostCastiHry ( HerneCasti.insuranceOtazka );
				}
			} else {
				KontrolaPoInsurance (); 
				if ( udalostCastiHry != null ) {
					udalostCastiHry ( HerneCasti.koniecRozdavania );
				}
			}	
		} else {
			// A finished split reports its own results, so no event is raised here; koniec stops
			// dohratPc.
			if ( jeSplitHra != 2) {
				if (udalostVysledok != null) {
					udalostVysledok ( vysledok );
				}
			}
			casti = HerneCasti.koniec;
		}
	}
	#endregion

	#region Get / Set 

	public Vysledok GetVysledok()
	{
		return vysledok;
	} 
	#endregion

	#region Volane triedou

	public void NoveKolo()
	{
		// A new deck object resets the static deck, so cards used last round can be drawn again.
		balicekKariet = new BalicekKariet ();
		Hrac1.NoveKolo ();
		PC.NoveKolo ();
		casti = HerneCasti.nic;
		vysledok = Vysledok.nic;
		rozdatKarty = false;
		dohratPC = false;

		je2x = false;
		jeSplitHra = 0;
		JeInsurance = false;
		JeSurrender = false;
		jeBust = false;
		mozeInsurance = false;
		IdeKarta = false;

		tah = 0;
		tahy= 0;
		poslednyTah = -1; //poza 0=hrac a 1=pc 

		index = 0;
		// casovac is created in Start, so Start must have run before this.
		casovac.Stop ();
	}

	public void RozdatKarty()
	{
		rozdatKarty = true;
	} 

	public void Dost()
	{
		//ak je spusteny split 
		if ( jeSplitHra == 1 ) {
			splitHra.DostSplit ();
		} else {
			// Standing is ignored while a card is still travelling.
			if (IdeKarta) {
				return;
			}
			dohratPC = true;
			Hrac1.SetBodyTextVacsiu ();
		}
	}

	public void DvaKrat()
	{
		// Vlozit adds another stake only when the credit covers it.
		if (Hrac.Vlozit (Hrac.Vklad)) {
			VlozitZetony v = FindObjectOfType<VlozitZetony> ();
			v.VlozitDvojnasobok (); 
		}

		// The extra card comes after a 0.1 s delay that Update ticks; je2x is set before that card
		// arrives, so its score check hands over to the dealer.
		cakat2x = new Casovac (0.1f);
		cakat2x.Start ();
		cakat2x.udalostStop += Cakat2x_udalostStop;
	}

	void Cakat2x_udalostStop ()
	{
		cakat2x.udalostStop -= Cakat2x_udalostStop;

		pridatKartuHraca ();
		je2x = true;
	}

	public void Split()
	{
		// 1 makes Update idle until the split game raises its end event.
		jeSplitHra = 1;
		splitHra.VytvoritSplitHru ( Hrac1, PC );
		splitHra.udalostSplitKoniec += SplitHra_udalostSplitKoniec;
	}

	void SplitHra_udalostSplitKoniec (bool koniec)
	{
		splitHra.udalostSplitKoniec -= SplitHra_udalostSplitKoniec;

		dohratPC = true;
		jeSplitHra = 2;
	}

	public void Dalsia()
	{
		if (jeSplitHra == 1) {
			splitHra.DalsiaSplit ();
		} else {
			// A hit is accepted only before the dealer's turn starts and while no card is moving.
			if (!IdeKarta && casti == HerneCasti.nic) {
				pridatKartuHraca ();
			}
		}
	}

	public void Insurance()
	{
		VlozitZetony v = FindObjectOfType<VlozitZetony> ();
		v.VlozitPolovicu (StartZetony.position);

		// With an ace showing, a second card worth 10 means dealer blackjack, so the dealer
		// reveals and the insurance result is used.
		if (PC.karty [1].GetComponent<KartaGame> ().karta.hodnota == 10) {
			JeInsurance = true;
			dohratPC = true;
		} else {
			JeInsurance = false;
			KontrolaPoInsurance ();
		}
	}

	public void KontrolaPoInsurance ()
	{
		int body = Hrac1.GetBody ();

		if (body >= 21) { //nemam BJ a mam viac ako 20 tak nemam co hrat 
			dohratPC = true;
			return;
		}

		// Offers the double and split buttons where their rules hold, then tells listeners there
		// is no dealer blackjack.
		jeDvaKrat ();
		jeSplit ();

		if (je2x) { 
			dohratPC = true;
		}

		if (udalostCastiHry != null) {
			udalostCastiHry ( HerneCasti.nieJeBjInsurance );
		}
	}

	public void Surrender()
	{	
		JeSurrender = true;

		// During a running split the flag is left for the split game to set.
		if (jeSplitHra != 1) {
			dohratPC = true;
		}
	}
	#endregion
}

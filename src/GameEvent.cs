/*
 * Connects the table's buttons and dialogs to the main game `hra` and the split game `hraSplit`,
 * and reacts to their events by showing or hiding buttons and settling credit through the static
 * `Hrac`. Each result starts a `Casovac` timer, which is advanced from Update only while
 * `ObrazovkaGame` is shown. When a timer stops, `NoveKolo` clears the round. `NoveKolo` then
 * either re-offers the table or, when `Hrac.Kredit` has reached zero or less, starts a second
 * timer that opens the game-over dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEvent : MonoBehaviour {

	public Obrazovka ObrazovkaGame;
	public Hra hra;
	public SplitHra hraSplit;
	public PauseEvent PausaMenu;
	public GameObject Minca;
	public Transform SpatOblast;
	public Image Potlac;
	public KruhVklad Vklad;
	public KruhVklad VkladSplit1;
	public KruhVklad VkladSplit2;

	[Header("Tlacitka")]
	public GameObject ButtonZetony;
	public PohybTlacitka ButtonDeal;
	public PohybTlacitka ButtonClear;
	public PohybTlacitka ButtonStand;
	public PohybTlacitka ButtonHit;
	public PohybTlacitka ButtonSurrender;
	public PohybTlacitka ButtonDouble;
	public PohybTlacitka ButtonSplit;
	public PohybTlacitka Stol;
	public PohybTlacitka Kredit;

	[Header("Spravy")]
	public Sprava Insurance;
	public Sprava GameOver;

	[Header("Vysledky")]
	public VysledokHry VyhraBj;
	public VysledokHry Vyhra;
	public VysledokHry Remiza;
	public VysledokHry Prehra;
	public VysledokHry Bust;

	[Header("Zetony")]
	public VlozitZetony VlozeneZetony;
	public KruhPreZetony hracKruhPreZetony;
	public AudioClip ChipsAudio;
	private AudioSource audio;

	/// <summary>
	/// Latch so the show block in Update runs once each time the game screen appears; it is cleared
	/// while the screen is hidden.
	/// </summary>
	private bool jeStolZobrazeny = false;
	/// <summary>
	/// Gates ticking of `casovac` (result timer) and `casovacGameOver` respectively; a timer that
	/// is not ticked never raises its stop event.
	/// </summary>
	private bool casIde = false;
	private bool casIdeGameOver = false;

	private bool JeExitOtazka = false;
	private bool JeGameOverOtazka = false;
	private bool JeInsuranceOtazka = false;

	/// <summary>
	/// Default result display time; `CasVysledok` is set back to it after each round and overridden
	/// for wins and insurance.
	/// </summary>
	public float DlzkaCakania = 2.2f;
	private float CasVysledok = 1f;


	private Casovac casovac;
	private Casovac casovacGameOver;

	// Use this for initialization
	void Start () {
		// Only the split game's result event is subscribed here; its button event is subscribed
		// per split in ClickSplit.
		audio = GetComponent<AudioSource> ();
		hra.udalostVysledok += hra_udalostVysledok;
		hra.udalostTlacitka += hra_udalostTlacitka;
		hra.udalostCastiHry += Hra_udalostCastiHry;
		hraSplit.udalostVysledokVyhra += hraSplit_udalostVysledokVyhra;
	}

	void Update(){
		if (!jeStolZobrazeny && ObrazovkaGame.JeZobrazene) {
			jeStolZobrazeny = true;
			Vklad.Zobrazit ();
			Potlac.gameObject.SetActive (true);
			ButtonZetony.SetActive (true);
			Stol.Show ();
			Kredit.Show ();
			PausaMenu.Show ();
			hracKruhPreZetony.Zobrazit ();
		}
			
		
		if (ObrazovkaGame.JeZobrazene) {

			// Timers are advanced only here, so they make no progress while the game screen is
			// hidden.
			if (casIde && casovac != null) {
				casovac.Update ();
			}

			if (casIdeGameOver && casovacGameOver != null) {
				casovacGameOver.Update ();
			}
			Vklad.UpdateText (Hrac.GetVklad());

		} else {
			// Runs every frame while hidden; clearing the latch lets the show block run again when
			// the screen returns.
			Potlac.gameObject.SetActive (false);
			ButtonZetony.SetActive (false);
			Kredit.Hide ();
			Stol.Hide ();
			hracKruhPreZetony.Skryt ();
			Vklad.Skryt ();
			jeStolZobrazeny = false;
		}
	}

	/// <summary>
	/// Deal and Clear are hidden and the table `Stol` is hidden, which stops ClickOdobratZeton from
	/// removing chips; Stand and Hit return through the `koniecRozdavania` event.
	/// </summary>
	public void ClickDeal(){
		
		hra.RozdatKarty ();
		ButtonDeal.Hide ();
		ButtonClear.Hide ();
		Stol.Hide ();
	}

	public void ClickClear(){
		// Does nothing when no bet is placed; otherwise the whole bet returns to credit, e.g.
		// Kredit 900, Vklad 100 becomes Kredit 1000, Vklad 0.
		if (Hrac.Vklad > 0) {
			Hrac.Kredit += Hrac.Vklad;
			Hrac.Vklad = 0;
			VymazatZetony ();
			ButtonDeal.Hide ();
		}
	}

	public void ClickOdobratZeton(){
		// Chips can be taken back only while the table is showing.
		if(Stol.IsVisible)
			VlozeneZetony.OdobratPoslednyZeton (SpatOblast);
	}

	public void ClickHit(){
		hra.Dalsia ();
		// Once the player holds cards after a hit, double, split and surrender are no longer
		// offered.
		if (hra.Hrac1.karty.Count > 0) {
			ButtonDouble.Hide ();
			ButtonSplit.Hide ();
			ButtonSurrender.Hide ();
		}
	}

	public void ClickStand(){
		
		// In a split game Stand and Hit stay on screen and the `IdeKarta` guard is skipped;
		// otherwise standing is refused while `hra.IdeKarta` is true.
		if (hra.jeSplitHra == 1)
			;
		else {
			
			if (hra.IdeKarta)
				return;

			ButtonStand.Hide ();
			ButtonHit.Hide ();
		}
		ButtonSplit.Hide ();
		ButtonDouble.Hide ();
		ButtonSurrender.Hide ();
		hra.Dost ();
		
	}

	public void ClickDouble(){

		if (hra.IdeKarta)
			return;
		
		hra.DvaKrat ();
		ButtonDouble.Hide ();
		ButtonSurrender.Hide ();
		ButtonSplit.Hide ();
		ButtonStand.Hide ();
		ButtonHit.Hide ();
	}

	public void ClickSurrender(){

		if (hra.IdeKarta)
			return;
		
		ButtonSurrender.Hide ();
		ButtonStand.Hide ();
		ButtonHit.Hide ();
		ButtonDouble.Hide ();
		ButtonSplit.Hide ();
		// Surrender settles immediately with half the bet and skips the result timer, going
		// straight to NoveKolo.
		Hrac.VratitPolovicuVkladu ();
		casIde = false;
		CasVysledok = DlzkaCakania;
		NoveKolo ();
	}

	public void ClickSplit(){
		ButtonDouble.Hide ();
		ButtonSurrender.Hide ();
		ButtonSplit.Hide ();
		hra.Split ();

		// The handler removes itself after its first event, so each split reacts to one button
		// event.
		hraSplit.udalostTlacitka += HraSplit_udalostTlacitka;
		Vklad.gameObject.SetActive (false);

	}

	/// <summary>
	/// The pause menu was disabled when the insurance question appeared; both answers re-enable it.
	/// </summary>
	public void ClickYesInsurance(){
		PausaMenu.gameObject.SetActive (true);
		Insurance.Hide ();
		hra.Insurance ();
		JeInsuranceOtazka = false;
	}

	public void ClickNoInsurance(){
		PausaMenu.gameObject.SetActive (true);
		Insurance.Hide ();
		hra.KontrolaPoInsurance ();
		JeInsuranceOtazka = false;
	}

	public void ClickYesGameOver(){
		PausaMenu.gameObject.SetActive (true);
		GameOver.Hide ();
		// Credit is reset and saved before the new round, so NoveKolo sees positive credit and
		// shows the table.
		Hrac.ResetKredit ();
		GameSettings.gameSettings.SaveKredit ();
		NoveKolo ();
	}

	/// <summary>
	/// Same credit reset, but both games are cleared and the menu screen is shown instead of a new
	/// round.
	/// </summary>
	public void ClickNoGameOver(){
		PausaMenu.gameObject.SetActive (true);
		GameOver.Hide ();
		PausaMenu.Hide ();
		Hrac.ResetKredit ();
		GameSettings.gameSettings.SaveKredit ();
		hra.NoveKolo ();
		hraSplit.NoveKolo ();
		// Both games are cleared before leaving to the menu.
		ScreenManager.screenManager.Zobrazit (ScreenType.Menu);
	}

	/// <summary>
	/// Each click toggles the static pause flag and hides the table buttons and dialogs with the
	/// "pausa" tag.
	/// </summary>
	public void ClickPausa(){
		PausaMenu.ClickPausa ();
		if (PausaMenu.jePausaMenuZobrazene) {
			SkrytTlacitkaMenu ();
			GameSettings.ZmenitPausa ();
		} else {
			SkrytTlacitkaMenu ();
			GameSettings.ZmenitPausa ();
		}
			
	}

	public void ClickExit(){
		
		JeExitOtazka = true;
		PausaMenu.ClickExit ();
	}

	public void ClickExitNo(){
		JeExitOtazka = false;
		PausaMenu.ClickExitNo ();
	}

	/// <summary>
	/// Leaving mid-round returns the placed bet to credit and, if credit is at or below zero,
	/// resets it before saving.
	/// </summary>
	public void ClickExitYes(){
		JeExitOtazka = false;
		PausaMenu.ClickExitYes ();
		GameSettings.ZmenitPausa ();
		Hrac.VratitVklad ();
		if (Hrac.Kredit <= 0f) {
			Hrac.ResetKredit ();
		}
		GameSettings.gameSettings.SaveKredit ();
		ResetTlacitka ();
		Vklad.gameObject.SetActive (true);
		VkladSplit1.Skryt ();
		VkladSplit2.Skryt ();
		hra.NoveKolo ();
		hraSplit.NoveKolo ();
		VlozeneZetony.VymazatZetony ();
	}

		
	/// <summary>
	/// Destroys every scene object tagged "zeton"; used by ClickClear, while other paths use
	/// `VlozeneZetony.VymazatZetony`.
	/// </summary>
	private void VymazatZetony(){
		GameObject[] zetony = GameObject.FindGameObjectsWithTag ("zeton");
		foreach (GameObject zeton in zetony)
			Destroy (zeton);
	}
		
	private void Hra_udalostCastiHry(HerneCasti cast){
		
		if (cast == HerneCasti.koniecRozdavania) {
			ButtonStand.Show ();
			ButtonHit.Show ();
			ButtonSurrender.Show ();
		}
		// The pause menu stays disabled until the player answers Yes or No.
		if (cast == HerneCasti.insuranceOtazka) {
			PausaMenu.gameObject.SetActive (false);
			JeInsuranceOtazka = true;
			Insurance.Show ();
		}

		// When insurance does not pay, the premium chips are removed and the usual first-decision
		// buttons are offered.
		if (cast == HerneCasti.nieJeBjInsurance) {
			VlozeneZetony.OdobratPoistne ();
			ButtonStand.Show ();
			ButtonHit.Show ();
			ButtonSurrender.Show ();
		}

		
	}

	private void hra_udalostTlacitka(AkeTlacitko tlacitko){
		if(tlacitko == AkeTlacitko.dvaKrat)
			ButtonDouble.Show ();
		
		if(tlacitko == AkeTlacitko.split)
			ButtonSplit.Show ();
	}

	/// <summary>
	/// Outcome decides credit change and display time: a win calls ZvysitKredit(1) and a blackjack
	/// ZvysitKredit(1.5), each shown for 2.8 s. Insurance is shown for 1 s, and other outcomes for
	/// `DlzkaCakania`. The timer then runs until its stop event calls NoveKolo.
	/// </summary>
	private void hra_udalostVysledok(Vysledok vysledok){
		
		CasVysledok = DlzkaCakania;
		string nadpis = string.Empty;

		ButtonHit.Hide ();
		ButtonStand.Hide ();
		ButtonSurrender.Hide ();

		switch (vysledok) {
		case Vysledok.vitazstvo:
			nadpis = "PLAYER WINS!";
			Hrac.ZvysitKredit (1);
			Vyhra.Show (nadpis);
			VlozeneZetony.MoveZetony (Minca.transform, false);
			audio.PlayOneShot (ChipsAudio);
			CasVysledok = 2.8f;
			break;
		case Vysledok.bjHrac:
			nadpis = "BLACKJACK!";
			Hrac.ZvysitKredit (1.5f);
			VyhraBj.Show (nadpis);
			VlozeneZetony.MoveZetony (Minca.transform, false);
			audio.PlayOneShot (ChipsAudio);
			CasVysledok = 2.8f;
			break;
		case Vysledok.insurance:
			nadpis = "PLAYER WINS!";
			Hrac.VyhraInsurance ();
			audio.PlayOneShot (ChipsAudio);
			VlozeneZetony.OdobratVklad ();
			VlozeneZetony.MoveZetony (Minca.transform, false);
			CasVysledok = 1f;
			break;
		case Vysledok.bjPc:
			nadpis = "DEALER WINS!";
			Prehra.Show (nadpis);
			Hrac.ZnizitVklad ();
			break;
		case Vysledok.prehra:
			nadpis = "DEALER WINS!";
			Prehra.Show (nadpis);
			Hrac.ZnizitVklad ();
			break;
		case Vysledok.bust:
			nadpis = "BUST!";
			Bust.Show (nadpis);
			Hrac.ZnizitVklad ();	
			break;
		case Vysledok.remiza:
			nadpis = "PUSH!";
			Remiza.Show (nadpis);
			Hrac.VratitVklad ();
			break;
		// `nic` shows nothing and changes no credit, yet still starts the result timer below.
		case Vysledok.nic:
			break;
		}

		PausaMenu.gameObject.SetActive (false);
		casovac = new Casovac (CasVysledok);
		casovac.Start ();
		// A fresh `Casovac` is made per result; its handler unsubscribes itself before starting
		// the next round.
		casovac.udalostStop += Casovac_udalostStop;
		casIde = true;
	}

	private void Casovac_udalostStop()
	{
		casovac.udalostStop -= Casovac_udalostStop;
		casovac.Stop ();
		VkladSplit1.Skryt ();
		VkladSplit2.Skryt ();
		casIde = false;
		// Restores the default wait so the next result starts from it.
		CasVysledok = DlzkaCakania;
		NoveKolo ();
	}
		
	private void hraSplit_udalostVysledokVyhra(int vyhra){
		CasVysledok = DlzkaCakania;

		if (vyhra > 0) {
			Vyhra.Show ("PLAYER WINS!");
			casovac = new Casovac (CasVysledok);
			CasVysledok = 2.4f;
		}
		// The split total is added directly and the bet cleared, e.g. Kredit 800 with vyhra 200
		// gives 1000; a vyhra of 0 shows no win banner.
		Hrac.Kredit += vyhra;
		Hrac.Vklad = 0;
		casovac = new Casovac (CasVysledok);
		casovac.Start ();
		casovac.udalostStop += Casovac_udalostStop;
		casIde = true;
	}

	private void HraSplit_udalostTlacitka(AkeTlacitko tlacitko){
		hraSplit.udalostTlacitka -= HraSplit_udalostTlacitka;
		ButtonStand.Hide ();
		ButtonHit.Hide ();
	}

	private void ResetTlacitka(){
		Stol.ResetTlacitko ();
		ButtonDeal.ResetTlacitko ();
		ButtonClear.ResetTlacitko ();
		ButtonStand.ResetTlacitko ();
		ButtonHit.ResetTlacitko ();
		ButtonSurrender.ResetTlacitko ();
		ButtonDouble.ResetTlacitko ();
		ButtonSplit.ResetTlacitko ();
		GameOver.ResetSprava ();
		Insurance.ResetSprava ();
	}

	private void SkrytTlacitkaMenu(){
		
		Stol.HideInMenu ("pausa");
		ButtonDeal.HideInMenu ("pausa");
		ButtonClear.HideInMenu ("pausa");
		ButtonStand.HideInMenu ("pausa");
		ButtonHit.HideInMenu ("pausa");
		ButtonSurrender.HideInMenu ("pausa");
		ButtonDouble.HideInMenu ("pausa");
		ButtonSplit.HideInMenu ("pausa");
		GameOver.HideInMenu ("pausa");
		Insurance.HideInMenu ("pausa");
	}

	/// <summary>
	/// Chips, banners and buttons are cleared and both games reset before credit is checked. Credit
	/// at or below zero starts a 0.8 s game-over timer. Otherwise the pause menu and table come
	/// back.
	/// </summary>
	private void NoveKolo(){
		casIde = false;
		VlozeneZetony.VymazatZetony ();
		Vyhra.Hide ();
		Remiza.Hide ();
		Prehra.Hide ();
		ButtonHit.Hide ();
		ButtonStand.Hide ();
		ButtonDouble.Hide ();
		ButtonSplit.Hide ();
		ButtonSurrender.Hide ();
		hra.NoveKolo ();
		hraSplit.NoveKolo ();
		Vklad.gameObject.SetActive (true);
		if (Hrac.Kredit <= 0f) {
			casovacGameOver = new Casovac (0.8f);
			casovacGameOver.Start ();
			casovacGameOver.udalostStop += CasovacGameOver_udalostStop;
			casIdeGameOver = true;
		}
		else{
			PausaMenu.gameObject.SetActive (true);
			Stol.Show ();
		}
	}
	/// <summary>
	/// The pause menu stays disabled until a game-over answer re-enables it.
	/// </summary>
	private void CasovacGameOver_udalostStop()
	{
		casovacGameOver.udalostStop -= CasovacGameOver_udalostStop;
		GameOver.Show ();
		PausaMenu.gameObject.SetActive (false);
		casIdeGameOver = false;
	}
}

/*
 * Decides a round's result from both point totals and card counts, and turns it into a payout.
 * GetVysledok returns the result, VysledokUdalost applies similar rules but reports through
 * udalostVysledok, and GetVyhru pays according to whichever result was stored last.
 */
using UnityEngine;

public class Kontrola
{
	private int bodyHrac;
	private int bodyPC;
	private Vysledok vysledok;

	public event koniecKola udalostVysledok;

	public Kontrola ()
	{
		bodyHrac = 0;
		bodyPC = 0;
		vysledok = Vysledok.nic;
	}

	public Kontrola (int hrac, int pc)
	{
		bodyHrac = hrac;
		bodyPC = pc;
	}

	#region //GET 

	public Vysledok GetVysledok ( int hrac, int pocetKarietHrac, int pc, int pocetKarietPc )
	{
		bodyHrac = hrac;
		bodyPC = pc;
		vysledok = Vysledok.nic;

		//PC 
		if (bodyPC == 21) {
			// A dealer 21 decides first: a tie at 21, a player over 21 busts, anything else loses;
			// this method never returns bjPc.
			if (bodyHrac == bodyPC) {
				vysledok = Vysledok.remiza;
			} else if (bodyHrac > 21) {
				vysledok = Vysledok.bust;
			} else {
				vysledok = Vysledok.prehra;
			}

			return vysledok;
		}

		//ak nevie busne 
        if (bodyHrac <= 21) {
			// Player 21 in two cards is a player blackjack, and in more cards a plain win.
			if (bodyHrac == 21) {
				if (bodyHrac == bodyPC) {
					vysledok = Vysledok.remiza;
				} else if (pocetKarietHrac == 2) {
					vysledok = Vysledok.bjHrac;
				} else {
					vysledok = Vysledok.vitazstvo;
				}

			} else if (bodyPC > 21) { //ak pc busne ale niesom blackjack
				vysledok = Vysledok.vitazstvo;
			} else if (bodyHrac == bodyPC) {
				vysledok = Vysledok.remiza;
			} else if (bodyHrac < bodyPC) {
				vysledok = Vysledok.prehra;
			} else {
				vysledok = Vysledok.vitazstvo;
			}
		} else {
				// The player's bust is checked before the dealer's, so 23 against 22 is bust while
				// 19 against 22 wins.
				vysledok = Vysledok.bust;
		}
		return vysledok;
	}

	#endregion

	#region // Volanie udalosti 

	/// <summary>
	/// Like GetVysledok, a dealer 21 is settled first and returns, so the event fires once.
	/// </summary>
	public void VysledokUdalost( int hrac, int pocetKarietHrac, int pc, int pocetKarietPc)
	{
		bodyHrac = hrac;
		bodyPC = pc;

		//PC black jack 
		if (bodyPC == 21) {
			if (bodyHrac == bodyPC) {
				vysledokHry ( Vysledok.remiza );
			} else if ( pocetKarietPc == 2 ) {
				// Unlike GetVysledok, a two-card dealer 21 is reported as bjPc.
				vysledokHry ( Vysledok.bjPc );
			} else {
				vysledokHry ( Vysledok.prehra );
			}
			return;
		} 

		//ak nevie busne 
		if (bodyHrac == 21) {
			if (bodyHrac == bodyPC) {
				vysledokHry ( Vysledok.remiza );
			} else if ( pocetKarietHrac == 2 ) {
				vysledokHry ( Vysledok.bjHrac );
			} else {
				vysledokHry ( Vysledok.vitazstvo );
			}

		} else if (bodyHrac > 21) {
			// Here a player over 21 is reported as prehra rather than bust.
			vysledokHry ( Vysledok.prehra );
		} else if (bodyPC > 21) { //ak pc busne ale niesom blackjack
			vysledokHry ( Vysledok.vitazstvo );
		} else if (bodyHrac == bodyPC) {
			vysledokHry ( Vysledok.remiza );
		} else if (bodyHrac < bodyPC) {
			vysledokHry ( Vysledok.prehra );
		} else {
			vysledokHry ( Vysledok.vitazstvo );
		}
	}

	private void vysledokHry ( Vysledok vys )
	{
		vysledok = vys;

		if (udalostVysledok != null) {
			udalostVysledok ( vysledok );
		}
	}
	#endregion

	#region Vyhra

	public int GetVyhru( int vklad )
	{
		int vyhra = 0;

		// For a stake of 10 a win returns 20, a player blackjack 10 + 15 = 25, a tie 10, and any
		// loss or nic 0; results without a case, such as insurance, also leave 0.
		switch (vysledok) {
		case Vysledok.vitazstvo: 
			vyhra = Vyhra ( 1f, vklad );
			break;
		case Vysledok.bjHrac: 
			vyhra = Vyhra ( 1.5f, vklad );
			break;
			
		case Vysledok.bjPc: 
			vyhra = 0;
			break;
		case Vysledok.bust: 
			vyhra = 0;
			break;
		case Vysledok.prehra: 
			vyhra = 0;
			break;
		case Vysledok.remiza: 
			vyhra = vklad;
			break;
		case Vysledok.nic: 
			break;
		}
		return vyhra; 
	}

	private int Vyhra( float nasobok, int vklad)
	{
		// The multiplied part is truncated, so a stake of 15 at 1.5 gives 15 + 22 = 37.
		return vklad + (int) ( vklad * nasobok );
	}

	#endregion
}

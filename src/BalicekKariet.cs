/*
 * Deals cards from one 52-card deck that lives entirely in static fields, so constructing an
 * instance resets the deck for every caller. The constructor loads the card sprites and builds the
 * values. GetKartu then returns the shared Karta at a sprite index, attaches its sprite, records
 * the index as used and remembers it for VybranaKarta.
 */
using UnityEngine;
using System.Collections.Generic;

public class BalicekKariet
{
	public static Sprite[] sprity;
	static Karta[] karty;
	static List<int> pouziteKarty;
	static Karta vybKarta;

	/// <summary>
	/// Clearing pouziteKarty here lets every card be drawn again.
	/// </summary>
	public BalicekKariet(){
		sprity = Resources.LoadAll<Sprite>("Sprites/karty");
		pouziteKarty = new List<int> ();

		NastavitKarty ();
	}

	/// <summary>
	/// Draws random indices until one is not yet in pouziteKarty; the same index picks both the
	/// sprite and the card value.
	/// </summary>
	public static Karta GetKartu(){
		int index = Random.Range (0, sprity.Length);
		bool opakuj = true;

		while (opakuj) {
			index = Random.Range (0, sprity.Length);
			opakuj = false;

			foreach (int i in pouziteKarty) {
				if (i == index) {
					opakuj = true;
				}
			}
		}

		if (sprity [index] == null) {
			return null;
		}

		karty [index].sprit = sprity[index];

		vybKarta = karty [index];
		pouziteKarty.Add (index);
		return karty [index];
	}

	/// <summary>
	/// Indices at or past the sprite count fall back to 0; this overload records the index but does
	/// not check the used list first.
	/// </summary>
	public static Karta GetKartu(int i){
		if (i >= sprity.Length) {
			i = 0;
		}

		if (sprity [i] == null) {
			return null;
		}

		karty [i].sprit = sprity[i];

		vybKarta = karty [i];
		pouziteKarty.Add (i);
		return karty [i];
	}


	/// <summary>
	/// Each block of 13 holds an ace worth 11 at offset 0, numbers 2 to 10 at offsets 1 to 9 and
	/// three cards worth 10 at offsets 10 to 12, so index 14 gets value 2.
	/// </summary>
	void NastavitKarty(){
		karty = new Karta[52];

		int esoIndex = 0;
		int kralNizInd = 10;
		int kralVysInd = 11;
		int kralInd = 12;
		int n = 2;

		for (int i = 0; i < 52; i++) {
			if (i == esoIndex) {
				karty [i] = new Karta (11, "eso");
				esoIndex+=13;
			} else if (i == kralNizInd) {
				karty [i] = new Karta (10, "niz");
				kralNizInd+=13;
			} else if (i == kralVysInd) {
				karty [i] = new Karta (10, "vys");
				kralVysInd+=13;
			} else if (i == kralInd) {
				karty [i] = new Karta (10, "kral");
				kralInd+=13;
			} else {
				karty [i] = new Karta (n, n.ToString ());
				n++;
				if (n == 11) {
					n = 2;
				}
			}
		}
	}

	public static Karta VybranaKarta ()
	{
		return vybKarta;
	}
}

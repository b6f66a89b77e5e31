/*
 * Holds a card's point value, name and sprite; the copy constructor copies all three fields.
 */
using UnityEngine;

public class Karta
{
	public int hodnota;
	public string nazov;
	public Sprite sprit;

	public Karta(int hodnota, string nazov){
		this.hodnota = hodnota;
		this.nazov = nazov;
		sprit = null;
	}

	public Karta(Karta k){
		hodnota = k.hodnota;
		nazov = k.nazov;
		sprit = k.sprit;
	}
}

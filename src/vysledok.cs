/*
 * Eight-value Vysledok enum plus delegates taking a Vysledok, an int, or nothing.
 */
using UnityEngine;

public enum Vysledok { vitazstvo, prehra, remiza, bjHrac, bjPc, bust, insurance, nic};

	public delegate void koniecKola (Vysledok vysledok);
	public delegate void koniecKolaVyhra(int vyhra);
	public delegate void zmenitSkore();

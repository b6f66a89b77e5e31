/*
 * Keeps the player's credit, stake and insurance premium in static fields shared by all instances,
 * with helpers that move amounts between them. Bets pass from credit into the stake through
 * Vlozit, and payouts add the stake back with a multiplier and clear it.
 */
using UnityEngine;

public class Hrac : MonoBehaviour {

	static float kredit;
	static int vklad; 
	static int poistne;
	static int kreditReset = 500;

	static public float Kredit {
		get {
			return kredit;
		}
		set {
			kredit = value;
		}
	}

	static public int Vklad {
		get {
			return vklad;
		}
		set {
			vklad = value;
		}
	}


	static public int Poistne {
		get {
			return poistne;
		}
		set {
			poistne = (int)(value / 2f);
		}
	}
		
	// Use this for initialization
	void Start () 
	{
		// Zero or negative saved credit is replaced by 500.
		Kredit = GameSettings.settings.Kredit;

		if ( Kredit <= 0 ) {
			Kredit = kreditReset;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	#region Financie 

	static public void ZvysitKredit(float nasobok)
	{
		// The winnings part is truncated, so a stake of 15 at 1.5 adds 15 + 22 = 37.
		Kredit += vklad + (int)( vklad * nasobok );
		Vklad = 0;
	}

	static public int ZvysitKreditVratitHodnotu(float nasobok)
	{
		int hodnota = vklad + (int)( vklad * nasobok );
		Kredit += hodnota;
		Vklad = 0;

		return hodnota;
	}

	static public void VratitVklad()
	{
		Kredit += vklad;
		Vklad = 0;
	}

	static public void VratitPolovicuVkladu  ()
	{
		// Integer division, so a stake of 15 returns 7.
		Kredit += vklad / 2;
		Vklad = 0;
	}

	static public void ZnizitVklad  ()
	{
		Vklad = 0;
	}

	static public bool Vlozit( int hodnota )
	{
		if (Kredit - hodnota >= 0) {
			Vklad += hodnota;
			Kredit -= hodnota;
			return true;
		} else {
			return false;
		}
	}

	static public void ResetKredit()
	{
		Kredit = kreditReset;
	}

	static public bool JeDostKreditu()
	{
		// The comparison is strict, so a stake equal to the remaining credit is not enough.
		if ( Vklad < Kredit ) {
			return true;
		} else {
			return false;
		}
	}

	static public bool JeDostKredituInsurance ()
	{
		if ( Vklad / 2 < Kredit ) {
			return true;
		} else {
			return false;
		}
	}

	static public string GetVklad()
	{
		if (vklad <= 0) {
			return string.Empty;
		} else {
			return vklad.ToString();
		}
	}

	static public void VlozitPoistne (  )
	{
		// The setter halves the stake, so a stake of 20 stores 10.
		Poistne = Vklad;
		Kredit -= Poistne;
	}

	static public void VratitPoistne ()
	{
		Poistne = 0;
	}

	static public void VyhraInsurance ()
	{
		// A premium of 10 pays back 20.
		Kredit += Poistne * 2;
		Vklad = 0;
		Poistne = 0;
	}
	#endregion
}

/*
 * Spawns chip prefabs under CielHraca and moves them there with PohybZetonu, keeping parallel
 * lists of the spawned objects and their values so the newest chip can be undone and its value
 * credited back to Hrac. The split, doubling and move methods work on every object tagged "zeton"
 * in the scene, not on these lists. Insurance chips go into their own list, built by splitting
 * half of Hrac.Vklad greedily into the zetony denominations. Start must run before any placement,
 * because it creates the lists and fetches the AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using SmartLocalization.Editor;

public class VlozitZetony : MonoBehaviour {
	/// <summary>
	/// Chip prefabs in the same order as zetony; DatTypZetonu indexes into this array, so it needs
	/// twelve entries.
	/// </summary>
	public GameObject[] Zetony;
	public float RychlostZetonov;
	/// <summary>
	/// Upper bound of the random speed used when RychlostZetonov is zero or negative; the lower
	/// bound is 300 or 400, depending on the method.
	/// </summary>
	[Range(300, 800)]
	public float RychlostMax;
	public Transform CielHraca;
	/// <summary>
	/// Random.Range(0, 2) picks only index 0 or 1, so at least two clips are needed.
	/// </summary>
	public AudioClip[] clips;

	/// <summary>
	/// Ascending order matters: VlozitPolovicu walks this array from the end, largest denomination
	/// first.
	/// </summary>
	int[] zetony = new int[]{1, 5, 10, 50, 100, 500, 1000, 2000, 5000, 10000, 25000, 50000};

	private AudioSource audio;
	/// <summary>
	/// This list and vlozeneZetonyHodnota are parallel, with one index per chip, which the
	/// OdobratPoslednyZeton methods depend on.
	/// </summary>
	private List<GameObject> vlozeneZetony;
	private List<int> vlozeneZetonyHodnota;
	/// <summary>
	/// Not created in Start; VlozitPolovicu or OdobratVklad creates it, hence the null check in
	/// OdobratPoistne.
	/// </summary>
	private List<GameObject> vlozeneZetonyPoistne;

	void Start() {
		audio = GetComponent<AudioSource> ();
		vlozeneZetony = new List<GameObject> ();
		vlozeneZetonyHodnota = new List<int> ();
	}

	/// <summary>
	/// Plays a sound, spawns the chip for hodnota at start, records it for undo and moves it to
	/// CielHraca; Hrac values are left unchanged.
	/// </summary>
	public void VlozitZeton(int hodnota, Vector3 start) {
		int rand = Random.Range (0, 2);
		audio.PlayOneShot (clips [rand]);
		GameObject vlozenyZeton = Instantiate (DatTypZetonu(hodnota));
		vlozenyZeton.transform.SetParent (CielHraca);
		vlozenyZeton.transform.position = start;

		vlozeneZetony.Add (vlozenyZeton);
		vlozeneZetonyHodnota.Add (hodnota);

		// A non-positive fixed speed gives each chip a random speed between 300 and RychlostMax.
		if(RychlostZetonov <= 0)
			vlozenyZeton.GetComponent<PohybZetonu>().StartMove(Random.Range(300f, RychlostMax), CielHraca.position);
		else
			vlozenyZeton.GetComponent<PohybZetonu>().StartMove(RychlostZetonov, CielHraca.position);
	}

	public GameObject DatTypZetonu(int hodnota) {
		int indexZetonu = 0;
		// Values that are not denominations keep index 0, so a value of 20 returns Zetony[0].
		switch(hodnota) {
		case 1: indexZetonu = 0; break;
		case 5: indexZetonu = 1; break;
		case 10: indexZetonu = 2; break;
		case 50: indexZetonu = 3; break;
		case 100: indexZetonu = 4; break;
		case 500: indexZetonu = 5; break;
		case 1000: indexZetonu = 6; break;
		case 2000: indexZetonu = 7; break;
		case 5000: indexZetonu = 8; break;
		case 10000: indexZetonu = 9; break;
		case 25000: indexZetonu = 10; break;
		case 50000: indexZetonu = 11; break;
		}
		return Zetony [indexZetonu];
	}

	/// <summary>
	/// Destroys every tagged chip in the scene and empties both undo lists.
	/// </summary>
	public void VymazatZetony() {
		GameObject[] vlozene = GameObject.FindGameObjectsWithTag ("zeton");
		for (int i = 0; i < vlozene.Length; i++)
			Destroy (vlozene [i]);
		
		vlozeneZetony = new List<GameObject> ();
		vlozeneZetonyHodnota = new List<int> ();
	}

	/// <summary>
	/// Clones each tagged chip at start and sends the copies to ciel; the clones are not added to
	/// the undo lists.
	/// </summary>
	public void VlozitDvojnasobokSplit(Vector3 start, Transform ciel) {
		GameObject[] vlozenyZeton = GameObject.FindGameObjectsWithTag("zeton");

		for(int i = 0 ; i< vlozenyZeton.Length; i++) {
			GameObject kopia = Instantiate(vlozenyZeton[i],start, Quaternion.identity);
			kopia.transform.SetParent(ciel);
			
			if(RychlostZetonov <= 0)
				kopia.GetComponent<PohybZetonu>().StartMove(Random.Range(400f, RychlostMax), ciel.position);
			else
				kopia.GetComponent<PohybZetonu>().StartMove(RychlostZetonov, ciel.position);
		}
	}

	/// <summary>
	/// Integer halving of the stake, then greedy payment: a Vklad of 75 gives 37, paid as 10, 10,
	/// 10, 5, 1, 1.
	/// </summary>
	public void VlozitPolovicu(Vector3 start) {
		int hodnotaVkladu = Hrac.Vklad / 2;
		Hrac.VlozitPoistne ();
		
		vlozeneZetonyPoistne = new List<GameObject>();

		// A zero half-stake skips the loop; because the smallest denomination is 1, any positive
		// amount reaches exactly zero.
		bool platenie = hodnotaVkladu > 0;
		int currZeton = zetony.Length - 1;
		while(platenie) {
			if(zetony[currZeton] <= hodnotaVkladu ) {
				hodnotaVkladu -= zetony[currZeton];
				vlozitZetonyPoistne(zetony[currZeton], start);
			} else {
				currZeton--;
			}
			
			if(hodnotaVkladu == 0)
				platenie = false;
		}
	}

	/// <summary>
	/// Removes only the insurance chips; the stake chips stay in place.
	/// </summary>
	public void OdobratPoistne() {
		Hrac.VratitPoistne ();
		if (vlozeneZetonyPoistne != null && vlozeneZetonyPoistne.Count > 0) {
			for (int i = 0; i < vlozeneZetonyPoistne.Count; i++) {
				Destroy (vlozeneZetonyPoistne [i]);
			}
			vlozeneZetonyPoistne = new List<GameObject>();
		}
	}

	/// <summary>
	/// Destroys the tracked stake chips and resets all three lists; insurance chip objects are
	/// forgotten, not destroyed.
	/// </summary>
	public void OdobratVklad() {
		Hrac.VratitPoistne ();
		if (vlozeneZetony != null && vlozeneZetony.Count > 0) {
			for (int i = 0; i < vlozeneZetony.Count; i++) {
				Destroy (vlozeneZetony [i]);
			}
			vlozeneZetony = new List<GameObject>();
			vlozeneZetonyHodnota = new List<int>();
			vlozeneZetonyPoistne = new List<GameObject>();
		}
	}

	/// <summary>
	/// Like VlozitZeton, but records only into the insurance list, so OdobratPoslednyZeton never
	/// removes these chips.
	/// </summary>
	private void vlozitZetonyPoistne(int hodnota, Vector3 start) {
		int rand = Random.Range (0, 2);
		audio.PlayOneShot (clips [rand]);
		GameObject vlozenyZeton = Instantiate (DatTypZetonu(hodnota));
		vlozenyZeton.transform.SetParent (CielHraca);
		vlozenyZeton.transform.position = start;

		vlozeneZetonyPoistne.Add (vlozenyZeton);

		if(RychlostZetonov <= 0)
			vlozenyZeton.GetComponent<PohybZetonu>().StartMove(Random.Range(300f, RychlostMax), CielHraca.position);
		else
			vlozenyZeton.GetComponent<PohybZetonu>().StartMove(RychlostZetonov, CielHraca.position);
	}

	/// <summary>
	/// Same cloning as VlozitDvojnasobokSplit, but it starts from this object's position and
	/// targets CielHraca.
	/// </summary>
	public void VlozitDvojnasobok() {
		GameObject[] vlozenyZeton = GameObject.FindGameObjectsWithTag("zeton");
		Vector3 start = transform.position;

		for(int i = 0 ; i< vlozenyZeton.Length; i++) {
			GameObject kopia = Instantiate(vlozenyZeton[i],start, Quaternion.identity);
			kopia.transform.SetParent(CielHraca);
			
			if(RychlostZetonov <= 0)
				kopia.GetComponent<PohybZetonu>().StartMove(Random.Range(400f, RychlostMax), CielHraca.position);
			else
				kopia.GetComponent<PohybZetonu>().StartMove(RychlostZetonov, CielHraca.position);
		}
	}

	/// <summary>
	/// Reparents every tagged chip to ciel and moves it at a fixed speed of 400.
	/// </summary>
	public void MoveZetony(Transform ciel) {
		GameObject[] vlozenyZeton = GameObject.FindGameObjectsWithTag("zeton");
		
		for(int i = 0 ; i < vlozenyZeton.Length; i++) {
			vlozenyZeton[i].transform.SetParent(ciel);
			vlozenyZeton[i].GetComponent<PohybZetonu>().StartMove(400f, ciel.position);
		}
	}

	/// <summary>
	/// This overload calls StartMoveNoPhysic at a speed of 850 instead.
	/// </summary>
	public void MoveZetony(Transform ciel, bool vypnut) {
		GameObject[] vlozenyZeton = GameObject.FindGameObjectsWithTag("zeton");
		
		for(int i = 0 ; i < vlozenyZeton.Length; i++) {
			vlozenyZeton[i].transform.SetParent(ciel);
			vlozenyZeton[i].GetComponent<PohybZetonu>().StartMoveNoPhysic(850f, ciel.position);
		}
	}

	/// <summary>
	/// Undoes the newest chip: if its value was 50, Kredit gains 50 and Vklad loses 50.
	/// </summary>
	public void OdobratPoslednyZeton() {
		if (vlozeneZetony != null && vlozeneZetony.Count > 0) {
			Destroy (vlozeneZetony [vlozeneZetony.Count - 1]);
			vlozeneZetony.RemoveAt (vlozeneZetony.Count - 1);
		}
		if (vlozeneZetonyHodnota != null && vlozeneZetonyHodnota.Count > 0) {
			Hrac.Kredit += vlozeneZetonyHodnota [vlozeneZetonyHodnota.Count - 1];
			Hrac.Vklad -= vlozeneZetonyHodnota [vlozeneZetonyHodnota.Count - 1];
			vlozeneZetonyHodnota.RemoveAt (vlozeneZetonyHodnota.Count - 1);
		}
	}

	/// <summary>
	/// Sends the last chip to ciel at 1200 instead of destroying it; the chip stays in the scene
	/// but is no longer tracked.
	/// </summary>
	public void OdobratPoslednyZeton(Transform ciel) {
		if (vlozeneZetony != null && vlozeneZetony.Count > 0) {
			vlozeneZetony [vlozeneZetony.Count - 1].GetComponent<PohybZetonu> ().StartMoveNoPhysic (1200f, ciel.position);
			vlozeneZetony.RemoveAt (vlozeneZetony.Count - 1);
		}
		if (vlozeneZetonyHodnota != null && vlozeneZetonyHodnota.Count > 0) {
			Hrac.Kredit += vlozeneZetonyHodnota[vlozeneZetonyHodnota.Count - 1];
			Hrac.Vklad -= vlozeneZetonyHodnota[vlozeneZetonyHodnota.Count - 1];
			vlozeneZetonyHodnota.RemoveAt(vlozeneZetonyHodnota.Count - 1);
		}
	}
}

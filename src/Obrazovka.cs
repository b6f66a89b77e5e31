/*
 * Tracks a screen's shown state in `JeZobrazene` and drives its Animator with "Normal" and "Skryt"
 * triggers.
 */
using UnityEngine;

public class Obrazovka : MonoBehaviour {

	public bool JeZobrazene = false;
	public ScreenType TypScreenu;

	private Animator animator;



	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
		if (!JeZobrazene) {
			Skryt ();
		}
	}

	/// <summary>
	/// Fetched here too so Zobrazit works before Start runs.
	/// </summary>
	void Awake(){
		animator = GetComponent<Animator> ();
	}

	public void Zobrazit(){
		JeZobrazene = true;
		gameObject.SetActive (true);
		if (animator != null) {
			animator.SetTrigger ("Normal");
		}
	}

	public void Skryt(){
		JeZobrazene = false;
		if (animator != null) {
			animator.SetTrigger ("Skryt");
		}
	}

	public void Skrylo(){
	}
		

}

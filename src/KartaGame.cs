/*
 * Animates one card object. VybratKartu stores a copy of the dealt Karta, then moves and rotates
 * the card, and each frame runs movement, rotation and flip in that order unless the game is
 * paused. With OtocitNaKonci the arrival event waits for the rotation and a flip to 180 degrees
 * follows; without it the event fires when movement ends. The flip swaps in the card's sprite
 * halfway and raises UdalostKartaSaOtocila when done.
 */
using UnityEngine;

public class KartaGame : MonoBehaviour {

	public float CielUhol;
	public Transform CielPoloha;
	public float Rychlost;
	public float RychlostOtocenia = 15f;
	public float RychlostFlip = 5f;

	bool OtocitNaKonci = true;

	[HideInInspector]
	public Karta karta;

	Vector3 ciel;
	Vector3 smer;
	Quaternion UholCiel;

	float poslednaVzdialenost;

	bool jeMoving;
	bool jeRotating;
	bool jeFliping;
	float UholFlip;

	bool flipSprite;

	public event KartaDelegat UdalostKartaDosla;
	public event KartaDelegat UdalostKartaSaOtocila;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameSettings.JePausa) {
			return;
		}
		
		moving ();
		rotating ();
		fliping ();
	}

	public void VybratKartu ( Karta karta, Vector3 kam, float uhol, bool otocitNaKonci )
	{
		// A copy, so later changes to the deck's shared Karta do not alter this card.
		this.karta = new Karta ( karta );

		MoveTo ( kam );
		RotateTo ( uhol );

		OtocitNaKonci = otocitNaKonci;
	}

	public void VybratKartuSplit ( Karta karta, Vector3 kam )
	{
		this.karta = new Karta ( karta );

		MoveTo ( kam );

		OtocitNaKonci = false;
	}
	
	public void MoveTo ( Vector3 cielPolozenie )
	{
		ciel = cielPolozenie;
		jeMoving = true;
		smer = ciel - transform.position;
	}

	public void RotateTo ( float cielUhol )
	{
		CielUhol = cielUhol;
		jeRotating = true;
		UholCiel = Quaternion.AngleAxis ( CielUhol, Vector3.forward );
	}

	public void FlipTo( float stupnov )
	{
		jeFliping = true;
		UholFlip = stupnov;
	}

	private void moving ()
	{
		if (jeMoving) {
			// Movement stops once a step no longer brings the card closer, meaning it reached or
			// passed the target, and then snaps to it.
			poslednaVzdialenost = (ciel - transform.position).magnitude;
			smer = smer.normalized * Rychlost * Time.deltaTime;
			transform.position += smer;

			if (poslednaVzdialenost <= (ciel - transform.position).magnitude) {
				transform.position = ciel;
				jeMoving = false;

				if ( !OtocitNaKonci && UdalostKartaDosla != null ) {
					UdalostKartaDosla ();
				}
			}
		}
	}

	private void rotating ()
	{
		if (jeRotating) {
			transform.rotation = Quaternion.Lerp ( transform.rotation, UholCiel, Time.deltaTime * RychlostOtocenia );

			// Unity's quaternion equality is approximate, so Lerp's slowing approach does end.
			if (transform.rotation == UholCiel) {
				jeRotating = false;

				if (OtocitNaKonci) {
					FlipTo ( 180f );
				}

				if (OtocitNaKonci && UdalostKartaDosla != null) {
					UdalostKartaDosla ();
				}
			}
		}
	}

	private void fliping ()
	{
		if (jeFliping) {
			Quaternion cielUhol = Quaternion.Euler ( 0f, UholFlip, - CielUhol );
			transform.rotation = Quaternion.Lerp ( transform.rotation, cielUhol, Time.deltaTime * RychlostFlip );

			if (!flipSprite) {
				Vector3 eul = transform.rotation.eulerAngles;

				// At UholFlip / 2 (90 for a 180 flip) the back is replaced by the mirrored face
				// sprite; flipSprite keeps this to once per card.
				if (eul.y >= UholFlip /2f && karta.sprit != null) {
					flipSprite = true;
					GetComponent<SpriteRenderer> ().sprite = karta.sprit;
					GetComponent<SpriteRenderer> ().flipY = true;
				}
			}

			// Ends 10 degrees early and snaps to a y of 180.
			if (transform.rotation.eulerAngles.y >= UholFlip - 10f) {
				transform.rotation = Quaternion.Euler ( 0f, 180f, -CielUhol );
				jeFliping = false;
				if (UdalostKartaSaOtocila != null) {
					UdalostKartaSaOtocila ();
				}
			}
		}
	}
}

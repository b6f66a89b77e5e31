/*
 * Shows a text label that pops in by scaling along KrivkaScale for two seconds. NastavitText and
 * Zobrazit restart the animation, and Update copies the current string into both text components
 * every frame before advancing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Body : MonoBehaviour {

	public Text textIn;
	public float OffsetY;
	public AnimationCurve KrivkaScale;
	Text text;
	string s;
	bool animovat;
	float time;

	// Use this for initialization
	void Start () {
		// Starts invisible at zero scale until Zobrazit is called.
		transform.localScale = new Vector3 (0, 0, 0);
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (text != null)
			text.text = s;
		if (textIn != null)
			textIn.text = s;

		Aktualizovat ();
	}
		
	public void NastavitText( string t ){
		time = 0f;
		animovat = true;
		s = t;
	}

	public void Zobrazit(Vector3 pos){
		pos.y = pos.y + OffsetY;
		transform.position = pos;
		transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
		animovat = true;
	}

	public void Skryt(){
		animovat = false;
		time = 0f;
		transform.localScale = new Vector3 (0, 0, 0);
	}

	/// <summary>
	/// Scale follows the curve at the elapsed time; after 2 seconds the last evaluated scale is
	/// kept.
	/// </summary>
	public void Aktualizovat(){
		if (animovat) {
			time += Time.deltaTime;
			float t = KrivkaScale.Evaluate (time);
			transform.localScale = new Vector3 (t, t, 1f);

			if (time > 2f) {
				time = 0;
				animovat = false;
			}
		}
	}
}

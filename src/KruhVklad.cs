/*
 * Shows or hides the whole object by scaling it to one or zero. Whenever UpdateText receives a new
 * string, the text plays a short pop taken from KrivkaScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class KruhVklad : MonoBehaviour {

    public Text text;
    public AnimationCurve KrivkaScale;
    private bool animovat;
    private float time;
    private string poslednyText = string.Empty;
    
	// Use this for initialization
	void Start () {
        Skryt();
    }
	
	// Update is called once per frame
	void Update () {
        Aktualizovat();
    }

    public void Skryt()
    {
        transform.localScale = new Vector3(0,0,0);
    }

    public void Zobrazit()
    {
        transform.localScale = new Vector3(1, 1, 1);
    }

    public void UpdateText(string textVklad)
    {
        // An identical string does not restart the animation, so this can be called every frame
        // with the same value.
        if(poslednyText != textVklad)
        {
            text.text = textVklad;
            poslednyText = textVklad;
            time = 0;
            animovat = true;
        }
    }

    public void Aktualizovat()
    {
        if (animovat)
        {
            time += Time.deltaTime;

            var scale = KrivkaScale.Evaluate(time);
            text.transform.localScale = new Vector3(scale, scale, 1);

            // The curve is sampled only for about 0.2 seconds. The text keeps whatever scale the
            // last sample gave, so the curve should end at 1.
            if(time > 0.2f)
            {
                time = 0;
                animovat = false;
            }
        }
    }
}

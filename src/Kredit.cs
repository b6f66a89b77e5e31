/*
 * Shows Hrac.Kredit as text every frame. It shows the Deal and Clear buttons once when Hrac.Vklad
 * rises above zero, and hides them once when it falls back to zero or below. When a collider
 * tagged "zeton" enters, it destroys that object and pulses its own scale along KrivkaScale for
 * about 0.2 seconds.
 */
using UnityEngine;
using System.Collections.Generic;				//Allows us to use Lists. 
using UnityEngine.UI;
using SmartLocalization;

public class Kredit : MonoBehaviour
{
    Text text;
    public PohybTlacitka ButtonDeal;
    public PohybTlacitka ButtonClear;
    float poslednyKredit;
    /// <summary>
    /// bolo records whether the buttons are currently shown, so Show and Hide run only on the frame
    /// the stake crosses zero, not on every frame.
    /// </summary>
    bool bolo;

    public AnimationCurve KrivkaScale;
    bool animovat;
    float time;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        text.text = Hrac.Kredit.ToString();
        if ((Hrac.Vklad > 0)&&(!bolo))
        {
            bolo = true;
            if (ButtonDeal != null)
            {
                ButtonDeal.Show();
            }
            if (ButtonClear != null)
            {
                ButtonClear.Show();
            }
        } else if ((Hrac.Vklad <= 0) && bolo)
        {
            if (ButtonDeal != null)
            {
                ButtonDeal.Hide();
            }
            if (ButtonClear != null)
            {
                ButtonClear.Hide();
            }
            bolo = false;
        }


        // Aktualizovat advances the scale pulse, so it must run from Update to animate at all.
        Aktualizovat();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "zeton")
        {
            // A second chip arriving mid-pulse restarts the curve from time 0.
            time = 0;
            animovat = true;
            Destroy(other.gameObject);
        }
    }

    public void Aktualizovat()
    {
        if (animovat)
        {
            time += Time.deltaTime;
            float c = KrivkaScale.Evaluate(time);
            transform.localScale = new Vector3(c, c, 1);
            // Once time passes 0.2 the pulse stops, and the scale keeps the last value sampled
            // from the curve, not a reset value.
            if (time > 0.2f)
            {
                time = 0;
                animovat = false;
            }
        }
    }
}

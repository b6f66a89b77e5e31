/*
 * Shows a result message either by firing an Animator trigger or, when no Animator is present, by
 * moving the object through PohybTlacitka. Components are fetched in both Awake and Start, and the
 * movement component is fetched again on demand if it is missing. ShowBezZvuku uses the show2
 * trigger and sets bezZvuku, so the next PrehratZvuk call skips its sound once. Pause and Play
 * stop and resume the animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class VysledokHry : MonoBehaviour
{
    public Text text;
    [HideInInspector]
    public PohybTlacitka pohyb;
    Animator anima;
    AudioSource audio;
    bool bezZvuku;
    // Use this for initialization
    void Start()
    {
        pohyb = GetComponent<PohybTlacitka>();
        anima = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
    }

    void Awake()
    {
        pohyb = GetComponent<PohybTlacitka>();
        anima = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Show(string sprava)
    {
        if (anima != null)
        {
            anima.SetTrigger("show");
            text.text = sprava;
        }
        else
        {
            text.text = sprava;
            if (pohyb == null)
                pohyb = GetComponent<PohybTlacitka>();
            pohyb.Show();
        }
    }

    public void ShowBezZvuku(string sprava)
    {
        if (anima != null)
        {
            anima.SetTrigger("show2");
            text.text = sprava;
        }
        else
        {
            text.text = sprava;
            if (pohyb == null)
                pohyb = GetComponent<PohybTlacitka>();
            pohyb.Show();
        }
        bezZvuku = true;
    }

    void PlaySound()
    {
        if(audio != null)
        {
            audio.Play();
        }
    }

    public void Show(string sprava, Vector3 poloha)
    {
        if (anima != null)
        {
            anima.SetTrigger("show");
            text.text = sprava;
        }
        else
        {
            text.text = sprava;
            if (pohyb == null)
                pohyb = GetComponent<PohybTlacitka>();
            // Only the movement path uses poloha; the animated path ignores it.
            pohyb.Show(poloha);
        }
    }

    public void Hide()
    {
        if (anima != null)
        {
        }
        else
        {
            if (pohyb == null)
                pohyb = GetComponent<PohybTlacitka>();
            pohyb.Hide();
        }
    }

    public void SetPohyb(float offsetX)
    {
        if (pohyb == null)
            pohyb = GetComponent<PohybTlacitka>();
        pohyb.SetOffset(offsetX, 0);
    }

    public void Pause()
    {
        if (anima != null)
        {
            anima.speed = 0;
        }
    }

    public void Play()
    {
        if (anima != null)
        {
            anima.speed = 1;
        }
    }

    public void PrehratZvuk()
    {
        if(!bezZvuku)
        PlaySound();
        // The flag is cleared either way, so each ShowBezZvuku silences one sound at most.
        bezZvuku = false;
    }
}

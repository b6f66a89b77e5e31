/*
 * Counts a duration down by frame time only while its owner keeps calling Update. A non-looping
 * run stops, restores the start value and then raises udalostStop, so a handler can start it
 * again; a looping run just refills. Pause keeps the remaining time, while Stop resets it.
 */
using UnityEngine;

public class Casovac
{
	public float Cas;
	float defCas;
	bool jePlay;
	bool jeLoop;

	public event CasovacStop udalostStop;

	public Casovac (float cas)
	{
		defCas = cas;
		Cas = cas;
		jeLoop = false;
	}

	public void Start ()
	{
		jePlay = true;
		jeLoop = false;
	} 

	public void Start ( bool loop)
	{
		jePlay = true;
		jeLoop = loop;
	} 

	public void Stop ()
	{
		jePlay = false;
		jeLoop = false;
		Cas = defCas;
	}

	public void Update ()
	{
		if (jePlay) {
			Cas -= Time.deltaTime ;

			if (Cas <= 0f) {
				if (jeLoop) {
					Cas = defCas;
				} else {
					Stop ();

					if (udalostStop != null) {
						udalostStop ();
					}
				}
			}
		}
	}

	public void Pause ()
	{
		jePlay = false;
	}

	public void Continue ()
	{
		jePlay = true;
	}
}

using UnityEngine;

/// <summary>
/// Only checks whether the game screen is shown; the branch has no body.
/// </summary>
public class StartScreenGame : MonoBehaviour
{
    public Obrazovka ObrazovkaGame;
    // Use this for initialization
    public PohybTlacitka Stol;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (ObrazovkaGame.JeZobrazene)
        {
        }
    }
}

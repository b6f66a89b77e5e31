/*
 * Tints the glow red on Awake, then in Start takes the colour GameSettings returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayZiara : MonoBehaviour {

    public Image ZiaraSprit;
    
	// Use this for initialization
	void Start () {
        ZiaraSprit.color = GameSettings.gameSettings.GetColor();
	}

    private void Awake()
    {
        ZiaraSprit.color = Color.red;
        GameSettings.gameSettings.GetColor();
    }

}

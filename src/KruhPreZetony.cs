/*
 * Hides the chip circle by scaling it to zero on Start and in Skryt; Zobrazit shows it at
 * CielVelkost on x and y, with z kept at 1.
 */
using UnityEngine;



public class KruhPreZetony : MonoBehaviour
{
    SpriteRenderer sprit;
    float time;
    bool animovat;
    public float CielVelkost = 0.3f;

    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameSettings.JePausa)
            return;
    }

    public void Zobrazit()
    {
        transform.localScale = new Vector3(CielVelkost, CielVelkost, 1);
    }

    public void Skryt()
    {
        transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
    }
}

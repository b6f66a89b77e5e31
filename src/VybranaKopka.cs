/*
 * Moves the object in a straight line toward a target set by MoveTo at Rychlost units per second.
 * It hides the object by setting its scale to zero and shows it again at scale 0.2.
 */
using UnityEngine;

public class VybranaKopka : MonoBehaviour
{
    public float Rychlost;
    private Vector3 Ciel;
    private Vector3 smer;
    private bool jeMove;
    private float poslednaVzdialenost;
    private Animator anima;

    // Use this for initialization
    void Start()
    {
        anima = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Moving();
    }

    public void MoveTo(Vector3 ciel)
    {
        Ciel = ciel;
        smer = Ciel - transform.position;
        jeMove = true;
    }

    void Moving()
    {
        if (jeMove)
        {
            poslednaVzdialenost = (Ciel - transform.position).magnitude;
            // smer is normalized each frame, so the direction stays the one fixed in MoveTo and
            // only its length changes with frame time.
            smer = smer.normalized * Rychlost * Time.deltaTime;
            transform.position += smer;

            // With 0.3 units left and a 0.5 step, it lands 0.2 past and still counts as closer;
            // the next step reaches 0.7, so it stops and snaps to Ciel.
            if (poslednaVzdialenost <= (Ciel - transform.position).magnitude)
            {
                jeMove = false;
                transform.position = Ciel;
            }
        }
    }

    public void Skryt()
    {
        transform.localScale = new Vector3(0, 0, 0);
    }

    public void Zobrazit()
    {
        transform.localScale = new Vector3(0.2f, 0.2f, 1f);
    }
}

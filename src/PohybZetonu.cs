/*
 * Moves a chip either by easing it toward a target transform Ciel in Update or by giving its
 * Rigidbody2D one push toward a point. It also moves the sprite to the Default sorting layer once
 * it rises above y = -1. The MoveNahodne and Move overloads write to Ciel.position, which moves
 * that target transform itself. Ciel must first be set through SetCiel or MoveNahodne(Transform).
 */
using UnityEngine;

public class PohybZetonu : MonoBehaviour {

    private Transform Ciel;
    public float Rychlost = 0.5f;
    private bool move;
    public bool start;
    public float CielScale = 0.5f;
    public float MaxOffset = 0.5f;
    public float MinOffset = -0.5f;
    public float RychlostRigi = 100.0f;
    private Vector2 smer;
    private Rigidbody2D rigi;
    private SpriteRenderer sprit;

	// Use this for initialization
	void Start () {
        sprit = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (move)
        {
            // Same easing as PohybTlacitka: a fraction Time.deltaTime * Rychlost of the remaining
            // distance per frame, then a snap within 0.1 units.
            this.transform.position = Vector3.Lerp(this.transform.position, Ciel.position, Time.deltaTime * Rychlost);
            if (Vector3.Distance(this.transform.position, Ciel.position) <= 0.1f)
            {
                this.transform.position = Ciel.position;
                move = false;
            }
        }
        // The switch happens once; the check stops reassigning after the layer is already Default.
        if (transform.position.y > -1.0f && sprit.sortingLayerName != "Default")
        {
            sprit.sortingLayerName = "Default";
        }
	}

    public void MoveNahodne()
    {
        transform.localScale = new Vector3(CielScale, CielScale, 1);
        // Random.Range with floats includes both ends, so the target lies anywhere in the square
        // from MinOffset to MaxOffset on X and Y.
        Ciel.position = new Vector3(Random.Range(MinOffset, MaxOffset), Random.Range(MinOffset, MaxOffset), Ciel.position.z);
        move = true;
    }

    public void MoveNahodne(Transform ciel)
    {
        Ciel = ciel;
        transform.localScale = new Vector3(0.6f, 0.6f, 1);
        Ciel.position = new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), Ciel.position.z);
        move = true;
    }

    public void Move(Vector3 ciel, float rychlost)
    {
        transform.localScale = new Vector3(0.6f, 0.6f, 1);
        Ciel.position = ciel;
        move = true;
    }

    public void SetCiel(Transform ciel)
    {
        Ciel = ciel;
    }

    private void FixedUpdate()
    {
    }

    public void StartMove(Vector3 ciel)
    {
        // Normalising makes the force magnitude equal RychlostRigi whatever the distance. A zero
        // vector, when the chip already sits on ciel, stays zero and gives no push.
        smer = ciel - transform.position;
        smer.Normalize();
        start = true;
        rigi = GetComponent<Rigidbody2D>();
        // AddForce is called once, so the resulting velocity depends on the body's mass and the
        // physics step.
        rigi.AddForce(smer * RychlostRigi);
    }

    public void StartMove(float rychlost, Vector3 ciel)
    {
        RychlostRigi = rychlost;
        smer = ciel - transform.position;
        smer.Normalize();
        start = true;
        rigi = GetComponent<Rigidbody2D>();
        rigi.AddForce(smer * RychlostRigi);
    }

    /// <summary>
    /// Behaves the same as StartMove(float, Vector3), including the physics push.
    /// </summary>
    public void StartMoveNoPhysic(float rychlost, Vector3 ciel)
    {
        RychlostRigi = rychlost;
        smer = ciel - transform.position;
        smer.Normalize();
        start = true;
        rigi = GetComponent<Rigidbody2D>();
        rigi.AddForce(smer * RychlostRigi);
    }

    public void StartMove()
    {
        start = true;
        rigi = GetComponent<Rigidbody2D>();
        // Reuses the direction from the last StartMove with a target. Before any such call smer is
        // zero, and nothing moves.
        rigi.AddForce(smer * RychlostRigi);
    }

    public void OnTriggerEnter()
    {

    }
}

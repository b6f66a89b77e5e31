using UnityEngine;

/// <summary>
/// Moves Vec along the points in ciele at Rychlost units per second, with Vec2 and Vec3 trailing
/// one offset1 step apart along the same direction. Needs at least two targets.
/// </summary>
public class EffektBlikanie : MonoBehaviour {

	public bool start;
	public GameObject Vec;
	public GameObject Vec2;
	public GameObject Vec3;

	public float offset1 = 1;
	public float offse2 = 1;
	public float Rychlost = 5;

	public Transform[] ciele;

	Vector3 smer;
	Casovac cas;
	int i;
	Vector3 kam;

	// Use this for initialization
	void Start () {
		i = 0;
		Vec.transform.position = ciele [i].transform.position;
		Vec2.transform.position = (Vec.transform.position) * offset1;

		smer = ciele [i + 1].transform.position - ciele [i].transform.position;
		kam = ciele [i + 1].transform.position;
	}

	// Update is called once per frame
	void Update () {
		if (start) {
			Vec.transform.position += smer.normalized * Rychlost * Time.deltaTime;
			Vec2.transform.position = Vec.transform.position;
			Vec2.transform.Translate(smer.normalized * offset1);

			Vec3.transform.position = Vec2.transform.position;
			Vec3.transform.Translate(smer.normalized * offset1);

			if (Vector3.Distance (Vec.transform.position, kam) <= 0.05f) {
				Vec.transform.position = kam;
				Vec2.transform.Translate(smer.normalized * offset1);
				Vec3.transform.position = Vec2.transform.position;
				Vec3.transform.Translate(smer.normalized * offset1);
				i++; 
				// After the last segment the object heads from the last target back to the first,
				// and i is set to -1 so the next arrival restarts at segment 0.
				if (i >= ciele.Length - 1) {
					smer = ciele [0].transform.position - ciele [ciele.Length - 1].transform.position;
					kam = ciele [0].transform.position;
					i = -1;
				} else {
					smer = ciele [i + 1].transform.position - ciele [i].transform.position;
					kam = ciele [i + 1].transform.position;
				}
			}
		}
	}
}

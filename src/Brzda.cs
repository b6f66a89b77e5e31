using UnityEngine;

public class Brzda : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
	
	}

	/// <summary>
	/// Any object tagged "zeton" that enters this trigger is destroyed.
	/// </summary>
	void OnTriggerEnter2D( Collider2D other)
	{
		if (other.gameObject.tag == "zeton") {
			Object.Destroy(other.gameObject);
		}
	}
}

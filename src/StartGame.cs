using UnityEngine;

public class StartGame : MonoBehaviour {

    /// <summary>
    /// Static score shared by every instance; it is reset from the inspector value in Start and in
    /// Obnovit.
    /// </summary>
    public static int Skore;
    public int skore = 500;	

	// Use this for initialization
	void Start () {
        Skore = skore;        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public static void Odratat(int hodnota)
    {
        Skore -= hodnota;
    }

    public void Obnovit()
    {
        Skore = skore;
    }
}

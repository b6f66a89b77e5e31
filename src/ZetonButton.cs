/*
 * Asks Hrac.Vlozit to accept a chip of this value. If it accepts, it passes the value and the
 * button's position to the scene's VlozitZetony.
 */
using UnityEngine;

public class ZetonButton : MonoBehaviour {

    public int Hodnota;
    
	// Use this for initialization
	void Start () {
		
	}

    public void VybratZeton()
    {
        if(Hrac.Vlozit(Hodnota))
        {
            var vlozenie = FindObjectOfType<VlozitZetony>();
            vlozenie.VlozitZeton(Hodnota, transform.position);            
        }        
    }

	
}

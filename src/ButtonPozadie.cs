/*
 * Grows a background button as its world X position nears zero and raises JeVybrane while it is
 * enlarged; ScrollEffect reads that flag each frame to pick the previewed background.
 */
using UnityEngine;

public class ButtonPozadie : MonoBehaviour {

    private Vector3 s;
    public float MinX = 1.5f;
    public float Rychlost = 1.02f;
    public bool JeVybrane;


    public Vector2 StartScale = new Vector2( 0.9f, 0.65f );
    
	// Use this for initialization
	void Start () {
        // Only the copy matters here; x, y and z are all overwritten at once, so the button always
        // starts at StartScale with depth 1.
        s = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
        s.x = StartScale.x;
        s.y = StartScale.y;
        s.z = 1;
        transform.localScale = s;
	}

    // Update is called once per frame
    void Update () {
        // Scale factor is (MinX + x) * Rychlost. With the defaults, x = -0.3 gives 1.2 * 1.02 =
        // 1.224, so the scale becomes 1.10 by 0.80 after clamping.
        if (transform.position.x > -MinX && transform.position.x <= MinX)
        {
            var buff = MinX + transform.position.x;
            var dalsi = buff * Rychlost;

            s.x = StartScale.x * dalsi;
            s.y = StartScale.y * dalsi;

            JeVybrane = true;

        }
        else
        {
            // A button that jumped out of range (ScrollEffect.Zobrazit) falls back to its start scale.
            s.x = StartScale.x;
            s.y = StartScale.y;
        }
        // On the right of centre this overrides the first branch with (MinX - x), so the growth
        // falls off symmetrically. At x = 0 the factor peaks at 1.53, which both caps below cut
        // off.
        if (transform.position.x > 0 && transform.position.x < MinX)
        {
            var buff = MinX - transform.position.x;
            var dalsi = buff * Rychlost;

            s.x = StartScale.x * dalsi;
            s.y = StartScale.y * dalsi;

            JeVybrane = true;
        }

        if(s.x >= 1.2f)
        {
            s.x = 1.2f;
        }
        if(s.y >= 0.8f)
        {
            s.y = 0.8f;
        }

        // A factor of 1 or less shrinks the button to or below StartScale. This happens once |x|
        // passes about 0.52 with the defaults, and it clears the selection even if the other axis
        // is still enlarged.
        if(s.x <= StartScale.x)
        {
            s.x = StartScale.x;
            JeVybrane = false;
        }
        if(s.y <= StartScale.y)
        {
            s.y = StartScale.y;
            JeVybrane = false;
        }

        transform.localScale = s;
    }
}

using UnityEngine;

public class OffsetKarty : MonoBehaviour
{
    /// <summary>
    /// Holds the child count from the last frame; it is only kept up to date here and nothing else
    /// reads it.
    /// </summary>
    int last;

    // Use this for initialization
    void Start()
    {
        last = transform.childCount;
    }

    // Update is called once per frame
    void Update()
    {
        if(last != transform.childCount)
        {
            last = transform.childCount;
        }
    }
}

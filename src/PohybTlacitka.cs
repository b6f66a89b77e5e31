/*
 * Slides an object between its starting position, which is the hidden spot, and that spot plus the
 * offset, which is the shown spot. The show and hide flags drive the easing in Update, while
 * IsVisible records the intended state at once. HideInMenu toggles visibility for an overlay: it
 * remembers in preMenu that it did the hiding, so the next call restores the object. The string
 * overload also records a sender, and only that sender can restore.
 */
using UnityEngine;

public class PohybTlacitka : MonoBehaviour {

    public float OffsetX;
    public float OffsetY;
    public float Rychlost = 10.0f;
    public bool show;
    public bool hide;
    [HideInInspector]
    public bool IsVisible;
    private bool showOne;
    private bool preMenu;
    private Vector3 showPoloha;
    private Vector3 hidePoloha;
    private Vector3 Poloha;
    private string posielac = string.Empty;

    // Use this for initialization
    void Start () {
        Poloha = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        hidePoloha = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        showPoloha = new Vector3(transform.position.x + OffsetX, transform.position.y + OffsetY, transform.position.z); 
    }
	
	// Update is called once per frame
	void Update () {
        if (show)
        {
            // Eases rather than moves at a constant speed. With Rychlost 10 at 60 fps, t is about
            // 0.167, so each frame covers a sixth of the remaining gap. The object snaps into
            // place within 0.1 units.
            this.transform.position = Vector3.Lerp(this.transform.position, showPoloha, Time.deltaTime * Rychlost);
            if (Vector3.Distance(this.transform.position, showPoloha) <= 0.1f)
            {
                this.transform.position = showPoloha;
                show = false;
            }
        }
        if (hide)
        {
            this.transform.position = Vector3.Lerp(this.transform.position, hidePoloha, Time.deltaTime * Rychlost);
            if (Vector3.Distance(this.transform.position, hidePoloha) <= 0.1f)
            {
                this.transform.position = hidePoloha;
                hide = false;
            }
	   }
    }

    public void Show()
    {
        // A Show call is ignored while a hide slide is running, and Hide likewise ignores calls
        // during a show slide. A request made mid-slide is dropped, not queued.
        if (hide)
        {
            return;
        }
        show = true;
        IsVisible = true;
        
    }

    public void Show(Vector3 poloha)
    {
        // The new target is stored even when the show itself is refused.
        showPoloha = new Vector3(poloha.x, poloha.y, poloha.z);
        if (hide)
        {
            return;
        }
        show = true;
        IsVisible = true;
    }

    public void Hide()
    {
        if (show)
        {
            return;
        }
        hide = true;
        IsVisible = false;
    }

    public void HideInMenu()
    {
        if (IsVisible)
        {
            // Unlike Hide, this cancels a running show so the menu can always push the object
            // away.
            if (show)
            {
                show = false;
            }
            hide = true;
            IsVisible = false;
            preMenu = true;
        }
        else if (preMenu)
        {
            preMenu = false;
            this.Show();
        }
    }

    public void HideInMenu(string kto)
    {
        // An empty posielac means no sender owns the hidden state. Calls from any other sender do
        // nothing.
        if (posielac == kto || posielac == string.Empty)
        {
            if (IsVisible)
            {
                if (show)
                {
                    show = false;
                }
                posielac = kto;
                hide = true;
                IsVisible = false;
                preMenu = true;
            }
            else if (preMenu)
            {
                preMenu = false;
                posielac = string.Empty;
                this.Show();
            }
        }
    }

    /// <summary>
    /// Restores both targets from the position captured in Start, so this must not run before
    /// Start.
    /// </summary>
    public void ResetTlacitko()
    {
        showOne = false;
        preMenu = false;
        show = false;
        hide = false;
        IsVisible = false;
        showOne = false;
        preMenu = false;
        hidePoloha = new Vector3(Poloha.x, Poloha.y, Poloha.z);
        showPoloha = new Vector3(Poloha.x + OffsetX, Poloha.y + OffsetY, Poloha.z);
        transform.position = hidePoloha;
    }

    public void SetOffset(float offsetX, float offsetY)
    {
        OffsetX = offsetX;
        OffsetY = offsetY;
        // The show target is offset from the current position, not from the start position, so
        // calling this while shown moves the target further.
        showPoloha = new Vector3(transform.position.x + OffsetX, transform.position.y + OffsetY, transform.position.z);
    }
}

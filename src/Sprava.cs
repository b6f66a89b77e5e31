/*
 * Shows and hides a group of PohybTlacitka together. It mirrors their menu toggling, with a
 * preMenu flag so the call that hid the group can bring it back.
 */
using UnityEngine;

public class Sprava : MonoBehaviour {

    public PohybTlacitka[] Items;
    public bool IsVisible;
    private bool preMenu;
    private string posielac = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Show()
    {
        foreach(var item in Items)
        {
            // Each item ignores Show while its own hide slide is running, so some items may stay
            // hidden.
            item.Show();
        }
        IsVisible = true;
    }

    public void Hide()
    {
        foreach (var item in Items)
        {
            item.Hide();
        }
        IsVisible = false;
    }

    public void HideInMenu()
    {
        if (IsVisible)
        {            
            preMenu = true;
            this.Hide();
        }
        else if (preMenu)
        {
            preMenu = false;
            this.Show();
        }
    }

    /// <summary>
    /// Unlike the parameterless overload, hiding here only updates the flags and leaves the items
    /// in place. Restoring still calls Show on every item.
    /// </summary>
    public void HideInMenu(string kto)
    {
        if(posielac == kto || posielac == string.Empty){
            if (IsVisible)
            {
                posielac = kto;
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

    public void ResetSprava()
    {
        foreach (var item in Items)
        {
            item.ResetTlacitko();
        }
        IsVisible = false;
        preMenu = false;
        posielac = string.Empty;
    }
}

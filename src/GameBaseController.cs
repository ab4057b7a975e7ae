/*
 * Toggles menu panels on or off, records a new menu state, then runs a named method on this
 * component through Unity's Invoke with zero delay. The enum overloads write menuState. The int
 * overloads of BottomSideShow and BottomSideHide write bottom_menu_state, while the int overloads
 * of the left and right methods leave both state fields unchanged. Top and bottom show calls also
 * remember the panel shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for menu controllers: each show or hide method sets panel g active or inactive, records the
/// state c as GameBaseController2 does, then calls the method named ff on this same component.
/// </summary>
public class GameBaseController : MonoBehaviour
{

	// Using this class for showing and hiding hud like menu options
    public enum E_menuState
    {
		main_screen,
        custom_ride,
        game_settings,
        level_select,
        exit_view,
        empty,
        alertView,
        rateusView
    }

    private float aspeed = 0.15F;
    /// <summary>
    /// Set only by TopSideShow.
    /// </summary>
    public GameObject lastTopObject;
    /// <summary>
    /// Written by both BottomSideShow overloads and by TopSideShow, so it can hold a top panel.
    /// </summary>
    public GameObject lastBottomObject;

    public E_menuState menuState;
    /// <summary>
    /// Stays -1 until an int BottomSideShow or BottomSideHide call runs.
    /// </summary>
    public int bottom_menu_state = -1;

    public void LeftSideShow(GameObject g, string ff, E_menuState c)
    {
        g.transform.gameObject.SetActive(true);
        menuState = c;
        
        // Invoke finds ff by name on this MonoBehaviour, so a misspelled name fails only at
        // runtime, not at compile time.
        Invoke(ff, 0);
    }

    public void RightSideShow(GameObject g, string ff, E_menuState c)
    {
        g.transform.gameObject.SetActive(true);
        menuState = c;
        
        Invoke(ff, 0);
    }

    public void RightSideHide(GameObject g, string ff, E_menuState c)
    {
        g.transform.gameObject.SetActive(false);
        menuState = c;
        
        Invoke(ff, 0);
    }

    public void LeftSideHide(GameObject g, string ff, E_menuState c)
    {

        g.transform.gameObject.SetActive(false);
        menuState = c;
        
        Invoke(ff, 0);
    }

    public void TopSideHide(GameObject g, string ff, E_menuState c)
    {
        g.transform.gameObject.SetActive(false);
        menuState = c;
        
        Invoke(ff, 0);
    }

    public void BottomSideHide(GameObject g, string ff, E_menuState c)
    {
        g.transform.gameObject.SetActive(false);
        menuState = c;
        
        Invoke(ff, 0);
    }

    public void BottomSideShow(GameObject g, string ff, E_menuState c)
    {
        g.transform.gameObject.SetActive(true);
        lastBottomObject = g;
        menuState = c;
        
        Invoke(ff, 0);
    }

    public void TopSideShow(GameObject g, string ff, E_menuState c)
    {
        g.transform.gameObject.SetActive(true);
        // TopSideShow overwrites lastBottomObject too, so after this call both fields reference g.
        lastBottomObject = g;
        lastTopObject = g;
        menuState = c;
        
        Invoke(ff, 0);
    }


    // Overloads taking the old int value


    public void BottomSideHide(GameObject g, string ff, int c)
    {
        // Records c in bottom_menu_state, not menuState.
        g.transform.gameObject.SetActive(false);
        bottom_menu_state = c;
        
        Invoke(ff, 0);
    }

    public void BottomSideShow(GameObject g, string ff, int c)
    {
        g.transform.gameObject.SetActive(true);
        lastBottomObject = g;
        bottom_menu_state = c;
        
        Invoke(ff, 0);
    }

    /// <summary>
    /// The int c is ignored here, so neither menuState nor bottom_menu_state changes.
    /// </summary>
    public void RightSideHide(GameObject g, string ff, int c)
    {
        g.transform.gameObject.SetActive(false);
        
        Invoke(ff, 0);
    }

    public void LeftSideHide(GameObject g, string ff, int c)
    {

        g.transform.gameObject.SetActive(false);
        
        Invoke(ff, 0);
    }

    /// <summary>
    /// Unlike BottomSideShow, this neither records c nor updates lastBottomObject or lastTopObject.
    /// </summary>
    public void LeftSideShow(GameObject g, string ff, int c)
    {

        g.transform.gameObject.SetActive(true);
        
        Invoke(ff, 0);
    }



}

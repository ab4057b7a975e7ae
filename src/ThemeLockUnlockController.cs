/*
 * Sets up the theme-selection buttons at start: after the level loader initialises, it unlocks
 * themes 2, 3, 4 and 90. Each lock or unlock goes through helpers that map a theme number to its
 * button, lock icon, label and unlock-term object. Any number other than 2 to 5 maps to the
 * theme-90 fields.
 */
using UnityEngine;

public class ThemeLockUnlockController : MonoBehaviour {
    public UIButton button_theme_2;
    public UIButton button_theme_3;
    public UIButton button_theme_4;
	public UIButton button_theme_5;
	public UIButton button_theme_90;
	
    public GameObject lock_theme_2;
    public GameObject lock_theme_3;
    public GameObject lock_theme_4;
    public GameObject lock_theme_5;
    public GameObject lock_theme_90;
    
    public UILabel button_text_theme_2;
    public UILabel button_text_theme_3;
    public UILabel button_text_theme_4;
    public UILabel button_text_theme_5;
    public UILabel button_text_theme_90;
    
    public GameObject unlock_term_theme_2;
    public GameObject unlock_term_theme_3;
    public GameObject unlock_term_theme_4;
    public GameObject unlock_term_theme_5;
	public GameObject unlock_term_theme_90;
	
    void Start () {
        LevelLoader.InitLevels();
        
		unlockTheme(2);
		unlockTheme(3);
		unlockTheme(4);
		unlockTheme(90);
    }
	
    /// <summary>
    /// Enables the button and shows its object, and hides the lock icon and unlock-term object;
    /// lockTheme does the reverse.
    /// </summary>
    private void unlockTheme(int a) {
        getButtonTheme(a).enabled = true;
        getLockTheme(a).SetActive(false);
        getUnlockTerm(a).SetActive(false);
        getButtonTheme(a).transform.gameObject.SetActive(true);
    }
    
    private void lockTheme(int a) {
        getButtonTheme(a).enabled = false;
        getLockTheme(a).SetActive(true);
        getUnlockTerm(a).SetActive(true);
        getButtonTheme(a).transform.gameObject.SetActive(false);
    }

	/// <summary>
	/// Numbers outside 2 to 5 fall through to theme 90's button.
	/// </summary>
	private UIButton getButtonTheme(int a) {
        if(a == 2) return button_theme_2;
        if(a == 3) return button_theme_3;
        if(a == 4) return button_theme_4;
        if(a == 5) return button_theme_5;
		return button_theme_90;
    }
    
    private GameObject getLockTheme(int a) {
        if(a == 2) return lock_theme_2;
        if(a == 3) return lock_theme_3;
        if(a == 4) return lock_theme_4;
        if(a == 5) return lock_theme_5;
		return lock_theme_90;
    }
    
    private UILabel getThemeText(int a) {
        if(a == 2) return button_text_theme_2;
        if(a == 3) return button_text_theme_3;
        if(a == 4) return button_text_theme_4;
        if(a == 5) return button_text_theme_5;
        return button_text_theme_90;
    }
    
    private GameObject getUnlockTerm(int a) {
        if(a == 2) return unlock_term_theme_2;
        if(a == 3) return unlock_term_theme_3;
        if(a == 4) return unlock_term_theme_4;
        if(a == 5) return unlock_term_theme_5;
        return unlock_term_theme_90;
    }
    
    void Update () {}
}

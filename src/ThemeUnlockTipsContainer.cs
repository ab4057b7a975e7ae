/*
 * Fills and shows a panel describing how to unlock a theme, then starts the matching purchase when
 * the player buys. ShowUnlockTerms records the theme in thm, and BuyAndCloseTerms later reads thm
 * to pick the purchase, so the two must be called in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThemeUnlockTipsContainer : MonoBehaviour {

	public PositionTweenProperty ps;

	public UILabel theme_title;
    public UILabel unlockTerms;
    public UILabel levelCount;
    public UILabel buy_button_text;

    public List<GameObject> images;
    public GameObject bonus_image;

    public GameObject container;
    public int thm=-1;

    private static string UppercaseFirst(string s)
    {
       if (string.IsNullOrEmpty(s))
           return string.Empty;
      return char.ToUpper(s[0]) + s.Substring(1);
    }

    /// <summary>
    /// a is a zero-based theme index shown as a + 1, so a = 2 shows Theme 3. a = 90 shows the bonus
    /// image instead of images[90]; for other values, images needs at least a + 1 entries or the
    /// index throws. levelCount shows 100 when a matches none of the listed themes.
    /// </summary>
    public void ShowUnlockTerms(int a) {
        thm = a;
        foreach(GameObject i in images) {
            i.SetActive(false);
        }

        string themeTitle="";
        
        themeTitle = Localization.Get("key_buy");
        buy_button_text.text=themeTitle;

        int added_theme_index = a+1;
        if(a == 90) {
            bonus_image.SetActive(true);
        } else {
            images[a].SetActive(true);
        }

        int lcount = StaticLevelUnlockTerms.getUnlockLimitTheme(a);
        theme_title.text = UppercaseFirst(Localization.Get("key_theme")) + " " + added_theme_index;
	// The unlock message names the theme as the title does, by a + 1.
	string m1 = Localization.Get("key_theme")+" "+added_theme_index;
	string s_unlock = Localization.Format("key_theme_unlock_gen",m1,lcount);
        Debug.Log(s_unlock);
        
        int unlockY = 100;

        if(a == 90) {
            unlockY = StaticLevelUnlockTerms.level_bonus_count;
        }

        if(a == 1) {
            unlockY = StaticLevelUnlockTerms.level_1;
        }
        if(a == 2) {
            unlockY = StaticLevelUnlockTerms.level_2;
        }
        if(a == 3) {
            unlockY = StaticLevelUnlockTerms.level_3;
        }
        if(a == 4) {
            unlockY = StaticLevelUnlockTerms.level_4;
        }
        if(a == 5) {
            unlockY = StaticLevelUnlockTerms.level_5;
        }
        if(a == 6) {
            unlockY = StaticLevelUnlockTerms.level_6;
        }

        levelCount.text = unlockY.ToString();
        unlockTerms.text = s_unlock;
        container.SetActive(true);
    }
	
	/// <summary>
	/// thm 1 buys Theme2 and so on up to thm 6, which buys Theme7; 0, 90 and -1 start no purchase.
	/// </summary>
	public void BuyAndCloseTerms() {
		container.SetActive(false);
        if(thm==1) NewIAPManager.Instance.BuyTheme2();
        if(thm==2) NewIAPManager.Instance.BuyTheme3();
        if(thm==3) NewIAPManager.Instance.BuyTheme4();
        if(thm==4) NewIAPManager.Instance.BuyTheme5();
        if(thm==5) NewIAPManager.Instance.BuyTheme6();
        if(thm==6) NewIAPManager.Instance.BuyTheme7();
	}

	public void HideUnlockTerms(int a) {
		container.SetActive(false);
	}

	void Start () {
		
	}

	void Update () {
		
	}
}

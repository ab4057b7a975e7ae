/*
 * Closes a rating prompt either way. yes stores rated and 90_0 as 1, sets bonus_theme_tip_display
 * to 1 only when that key is absent, and then opens the store page. no only closes the prompt.
 */
using UnityEngine;

public class RateContainer : MonoBehaviour
{
    public UILabel yes_text;
    public UILabel no_text;
    public UILabel message_text;
    public string store_link;


    public void yes()
    {
        transform.gameObject.SetActive(false);
        PlayerPrefs.SetInt("rated", 1);
        PlayerPrefs.SetInt("90_0", 1);

        if (!PlayerPrefs.HasKey("bonus_theme_tip_display"))
        {
            PlayerPrefs.SetInt("bonus_theme_tip_display", 1);
        }

        Application.OpenURL("market://details?id=com.example.drivinggame");
    }

    public void no()
    {
        transform.gameObject.SetActive(false);
    }
}

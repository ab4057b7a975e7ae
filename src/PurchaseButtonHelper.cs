/*
 * Hides the no-ads, uber and crash purchase buttons whose PlayerPrefs flags no_ads, uber_pack and
 * crash_3 equal 1. It runs on each enable or explicit Refresh, and a button it hides is never
 * shown again here.
 */
using UnityEngine;

public class PurchaseButtonHelper : MonoBehaviour
{

    public GameObject no_ads_button;
    public GameObject uber_button;
    public GameObject add_crash_button;
    void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (PlayerPrefs.GetInt("no_ads", 0) == 1)
        {
            no_ads_button.SetActive(false);
        }

        if (PlayerPrefs.GetInt("uber_pack", 0) == 1)
        {
            uber_button.SetActive(false);
        }

        if (PlayerPrefs.GetInt("crash_3", 0) == 1)
        {
            add_crash_button.SetActive(false);
        }
    }
}

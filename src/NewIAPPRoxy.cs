/*
 * Forwards purchase requests to the persistent NewIAPManager.Instance. Theme methods pass their
 * number to BuyTheme, and the other methods pass a fixed product ID to BuyProductID. Every call
 * needs Instance to have been set by NewIAPManager's Awake, otherwise it throws a
 * NullReferenceException.
 */
using UnityEngine;

public class NewIAPPRoxy : MonoBehaviour {

    
    /// <summary>
    /// Requests "parker_theme_2", whose delivery unlocks local theme index 1.
    /// </summary>
    public void BuyTheme2()
    {
        NewIAPManager.Instance.BuyTheme(2);
        
    }

    public void BuyTheme3()
    {
         NewIAPManager.Instance.BuyTheme(3);
    }

    public void BuyTheme4()
    {
        NewIAPManager.Instance.BuyTheme(4);
    }

    public void BuyTheme5()
    {
         NewIAPManager.Instance.BuyTheme(5);
    }

    public void BuyTheme6()
    {
         NewIAPManager.Instance.BuyTheme(6);
    }

    public void BuyTheme7()
    {
         NewIAPManager.Instance.BuyTheme(7);
    }

    public void BuySkipRights()
    {
        Debug.Log("Skip rights requested");
        NewIAPManager.Instance.BuyProductID("parker_skip_token_50");
    }
    public void BuyThreeRights()
    {
        Debug.Log("3 rights requested");
         NewIAPManager.Instance.BuyProductID("parker_3_crash");
    }
    public void BuyNoAds()
    {
        Debug.Log("No Ads requested");
         NewIAPManager.Instance.BuyProductID("parker_no_ads");
    }
    public void BuyUberPack()
    {
        Debug.Log("Uber pack requested");
         NewIAPManager.Instance.BuyProductID("parker_uber_pack");
    }

}

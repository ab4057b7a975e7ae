/*
 * Declares a plain class with one private method, getBalance, whose body is empty.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using GoogleMobileAds.Placement;
using UnityEngine;

public class AdBalance
{

    void getBalance(){
    }

   
}

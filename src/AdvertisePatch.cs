/*
 * Retries ad network setup on start when StaticManager records that the last ad transaction
 * failed, calling _Start on the AdNetworkController of the object named AdManager.
 */
using UnityEngine;

public class AdvertisePatch : MonoBehaviour
{
    void Start()
    {
        if (StaticManager.adnetwork_last_transaction_have_error == true)
        {
            Debug.Log("ADNETWORK re try load parameters!");
            // Both flags are cleared before the connectivity check, so an offline early return
            // still leaves this retry counted as done.
            StaticManager.adnetwork_last_transaction_have_error = false;
            StaticManager.adnetwork_controller_checked = false;

            GameObject adManager = GameObject.Find("AdManager");
            if (adManager != null)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    Debug.Log("ADNETWORK Error. Check internet connection!");
                    return;
                }
                Debug.LogError("ADNETWORK internet connection awailable !");
                adManager.GetComponent<AdNetworkController>()._Start();
            }
        }
        else
        {
            Debug.Log("ADNETWORK ad network denemeye gerek yok !");
        }
    }

    void Update()
    {
    }
}

using UnityEngine;

public class BuyConsumableObjectsHelper : MonoBehaviour
{
    public void buySkip()
    {
    }
    public void buyNoAds()
    {
    }
    public void buyUber()
    {
    }
    public void buyMoreCrash()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

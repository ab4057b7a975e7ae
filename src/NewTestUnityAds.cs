/*
 * Thin wrappers over Unity Ads: loadAd initializes the SDK with a game ID, and showAd shows an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class NewTestUnityAds : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void loadAd()
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}

	public void showAd()
	{
		Advertisement.Show();
	}
}

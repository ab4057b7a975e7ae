/*
 * Keeps shadows in line with the saved quality mode, applying it on enable and whenever
 * QualityManager raises CarMaterialHi or CarMaterialLow.
 */
using UnityEngine;

public class QualityManagerCarShadowPatch : MonoBehaviour
{
	public GameObject fakeLight;

	private void OnDisable()
	{
		// Unsubscribing pairs with OnEnable so a disabled object stops receiving the static
		// events.
		QualityManager.CarMaterialHi -= apply;
		QualityManager.CarMaterialLow -= apply;
	}

	private void OnEnable()
	{
		apply();
		QualityManager.CarMaterialHi += apply;
		QualityManager.CarMaterialLow += apply;
	}

	public void apply()
	{
		// Only the exact value quality_normal disables shadows; a missing key defaults to
		// quality_hi, so any other value enables them.
		if (PlayerPrefs.GetString("qsettings_qmode", "quality_hi").Equals("quality_normal"))
		{
			QualityManager.DisableShadows();
			if (GameObject.Find("SceneLight"))
			{
				QualitySettings.shadows = ShadowQuality.Disable;
				fakeLight.SetActive(true);
			}
		}
		else
		{
			QualitySettings.shadows = ShadowQuality.All;
			QualityManager.EnableShadows();
			if (GameObject.Find("SceneLight"))
			{
				fakeLight.SetActive(false);
			}
		}
	}

	private void Update()
	{
	}
}

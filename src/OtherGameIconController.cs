/*
 * When the shared other-app record is enabled, downloads its icon on Awake and shows it as a
 * UITexture button sized from that record. openLink opens the record's link half a second after a
 * click.
 */
using System.Collections;
using UnityEngine;

public class OtherGameIconController : MonoBehaviour
{
	public GameObject IconButton;

	private Texture2D mTex;

	private void Awake()
	{
		if (StaticManager.other_app_VO.status)
		{
			StartCoroutine("DownloadAndShowOtherApps", StaticManager.other_app_VO.icon_url);
		}
	}

	public void openLink()
	{
		Invoke("I_openlink", 0.5f);
	}

	private void I_openlink()
	{
		Application.OpenURL(StaticManager.other_app_VO.link);
	}

	public void Animate()
	{
	}

	private IEnumerator DownloadAndShowOtherApps(string _url)
	{
		Debug.Log("URL:" + _url.ToString());
		WWW www = new WWW(_url);
		yield return www;
		mTex = www.texture;
		// The button is activated and sized only after a texture arrives without an error.
		if (www.error == null && mTex != null)
		{
			IconButton.transform.gameObject.GetComponent<UITexture>().mainTexture = mTex;
			IconButton.transform.gameObject.SetActive(true);
			IconButton.GetComponent<UITexture>().width = StaticManager.other_app_VO.width;
			IconButton.GetComponent<UITexture>().height = StaticManager.other_app_VO.height;
		}
		// Dispose runs whether the download succeeded or failed, after any texture has been handed
		// to the UITexture.
		www.Dispose();
	}

	private void Update()
	{
	}
}

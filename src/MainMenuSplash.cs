/*
 * Plays the splash fade only on the first main-menu start in a session; later starts hide the
 * splash object.
 */
using UnityEngine;

public class MainMenuSplash : MonoBehaviour
{
	public UISprite t1;

	private void Start()
	{
		if (!StaticManager.splash_animated)
		{
			t1.transform.gameObject.SetActive(true);
			t1.GetComponent<TweenAlpha>().enabled = true;
			StaticManager.splash_animated = true;
		}
		else
		{
			t1.transform.gameObject.SetActive(false);
			transform.gameObject.SetActive(false);
		}
	}

	private void Update()
	{
	}
}

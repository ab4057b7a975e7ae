using System;
using UnityEngine;

public class MusicTipAlertController : MonoBehaviour
{
	public UILabel label;

	public GameObject container;

	public int second = 3;

	private void Start()
	{
		// The key is written before showing, so the tip appears on the first Start ever, not once
		// per session.
		if (!PlayerPrefs.HasKey("music_change_alerted"))
		{
			PlayerPrefs.SetInt("music_change_alerted", 1);
			this.show();
		}
	}

	public void hide()
	{
		this.container.SetActive(false);
	}

	public void show()
	{
		this.container.SetActive(true);
		// Pipes become line breaks.
		string str = Localization.Get("key_music_option_tip").ToString().Replace('|', '\n');
		this.label.text = str;
	}
}

/*
 * Shows the localized music option tip only while music_change_alerted has never been stored; the
 * tip's "|" separators become line breaks.
 */
using System;
using UnityEngine;

public class MusicTipAlertController : MonoBehaviour
{
	public UILabel label;

	public GameObject container;

	public int second = 3;

	private void Start()
	{
		if (!PlayerPrefs.HasKey("music_change_alerted"))
		{
			PlayerPrefs.SetInt("music_change_alerted", 1);
			show();
		}
	}

	public void hide()
	{
		container.SetActive(false);
	}

	public void show()
	{
		container.SetActive(true);
		label.text = Localization.Get("key_music_option_tip").Replace('|', '\n');
	}
}

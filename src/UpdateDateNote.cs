/*
 * Two seconds after start, if StaticManager's update flag is set, reveals the label and curtain
 * with a localized update date.
 */
using System;
using UnityEngine;

public class UpdateDateNote : MonoBehaviour
{
	public UILabel label;

	public GameObject curtain;

	private void Start()
	{
		Invoke("Test", 2f);
	}

	private void Test()
	{
		if (StaticManager.update_note)
		{
			label.transform.gameObject.SetActive(true);
			curtain.SetActive(true);
			// Any double quotes in the date text become spaces before formatting.
			string date = StaticManager.update_date.ToString().Replace('"', ' ');
			label.text = Localization.Format("key_update_date", date);
		}
	}
}

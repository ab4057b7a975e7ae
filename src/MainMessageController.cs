/*
 * Shows a message panel with the given text, with each "|" turned into a comma; hide closes the
 * panel.
 */
using System;
using UnityEngine;

public class MainMessageController : MonoBehaviour
{
	public UILabel label;

	public GameObject container;

	public void show(string s)
	{
		s = s.Replace("|", ",");
		container.SetActive(true);
		label.text = s;
	}

	public void hide()
	{
		container.SetActive(false);
	}
}

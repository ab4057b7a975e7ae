/*
 * Public methods switch the assigned panel's active state on or off.
 */
using UnityEngine;

public class UnderConstLevelButton : MonoBehaviour
{
	public GameObject panel;

	public void hidePanel()
	{
		panel.SetActive(false);
	}

	public void showPanel()
	{
		panel.SetActive(true);
	}
}

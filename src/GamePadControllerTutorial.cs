/*
 * Shows the tutorial panel until Hide saves a PlayerPrefs flag; after that, Show does nothing.
 */
using UnityEngine;

public class GamePadControllerTutorial : MonoBehaviour
{
    public GameObject contents;

    public void Show()
    {
        if (PlayerPrefs.GetInt("gamepad_tutorial_done") == 1) return;
        contents.SetActive(true);
    }

    public void Hide()
    {
        PlayerPrefs.SetInt("gamepad_tutorial_done", 1);
        contents.SetActive(false);
    }
}

/*
 * On enable, hides g when PlayerPrefs holds 1 under key theme + "_0", e.g. "3_0".
 */
using UnityEngine;

public class ButtonUnlockPatch : MonoBehaviour
{
    public int theme;
    public GameObject g;

	void OnEnable()
	{
        int val = PlayerPrefs.GetInt(theme + "_0", 0);
        if (val == 1)
        {
            g.SetActive(false);
        }
	}

    void Update()
    {
    }
}

using UnityEngine;

public class Unlocker : MonoBehaviour
{
	public void unlockit()
	{
	}

	// Use this for initialization
	private void Start()
	{
	}

	private void unlock(int b)
	{
		Debug.Log(b.ToString());
		for (int i = 0; i < LevelLoader.getLevelCount(b); i++)
		{
			// Key is pack then level: pack 2, level 5 gives "2_5", set to 1.
			PlayerPrefs.SetInt(b.ToString() + "_" + i.ToString(), 1);
		}
	}

	// Update is called once per frame
	private void Update()
	{
	}
}

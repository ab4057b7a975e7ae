/*
 * Blinks every object in lights: after an initial 0.4 s delay, vOn and vOff invoke each other
 * every 0.5 s, giving a repeating one-second on/off cycle.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarBlinkSignal : MonoBehaviour
{
    public List<GameObject> lights = new List<GameObject>();

    void Start ()
	{
		Invoke ("vOn", 0.4f);
	}

	public void vOn ()
	{
        foreach (GameObject glg in lights)
        {
            glg.transform.gameObject.SetActive(true);
        }
		Invoke ("vOff", 0.5f);
	}

	public void vOff ()
    {
        foreach (GameObject glg in lights)
        {
            glg.transform.gameObject.SetActive(false);
        }
		Invoke ("vOn", 0.5f);
	}
	void Update () 
	{
	}
}

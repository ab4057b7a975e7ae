/*
 * At startup, sets the intensity of the Light on this object from the saved PlayerPrefs value
 * "load_theme", which defaults to 0. Themes 1, 2 and 90 get fixed values, and any other theme
 * keeps the intensity set in the scene.
 */
using UnityEngine;

public class LightManager : MonoBehaviour {
	
	
	void Start () 
	{

		int theme = PlayerPrefs.GetInt ("load_theme",0);

		if (theme == 1) 
		{
			transform.GetComponent<Light>().intensity = 0.5f;
		}
		if (theme == 2) 
		{
			transform.GetComponent<Light>().intensity = 0.52f;
		}
		if (theme == 90) 
		{
			transform.GetComponent<Light>().intensity = 0.59f;
		}
	}
	

	void Update () 
	{
	}
}

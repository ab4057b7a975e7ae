/*
 * One second after start, finds the AdManager object and writes its version and version code into
 * the label as "V<version>.<code>".
 */
using UnityEngine;

public class MainMenuVersionLabel : MonoBehaviour
{
	private AdNetworkController adc;

	private void Start()
	{
		Invoke("I_init", 1f);
	}

	private void I_init()
	{
		adc = GameObject.Find("AdManager").transform.GetComponent<AdNetworkController>();
		if (adc != null)
		{
			transform.GetComponent<UILabel>().text = "V" + adc.version.ToString() + "." + adc.version_code.ToString();
		}
	}

	private void Update()
	{
	}
}

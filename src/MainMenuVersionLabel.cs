using UnityEngine;

public class MainMenuVersionLabel : MonoBehaviour
{
	private AdNetworkController adc;

	private void Start()
	{
		// AdManager is looked up one second after Start.
		base.Invoke("I_init", 1f);
	}

	private void I_init()
	{
		this.adc = GameObject.Find("AdManager").transform.GetComponent<AdNetworkController>();
		if (this.adc != null)
		{
			// Version 2 with code 7 shows as "V2.7".
			base.transform.GetComponent<UILabel>().text = "V" + this.adc.version.ToString() + "." + this.adc.version_code.ToString();
		}
	}

	private void Update()
	{
	}
}

/*
 * Debug buttons that raise or lower the locally stored "sright" count and show it in a label. Two
 * more buttons copy that count to cloud storage or log the cloud copy.
 */
using UnityEngine;

public class CloudManagerTest3 : MonoBehaviour {

	public UILabel current;
	
	public void ekle()
	{
		int srights = PlayerPrefs.GetInt("sright",0);
		
		Debug.Log("Current srights :"+srights.ToString());
		srights ++;
		current.text = srights.ToString();
		Debug.Log("After srights :"+srights.ToString());
		PlayerPrefs.SetInt("sright",srights);
	}
	
	public void eksilt()
	{
		int srights = PlayerPrefs.GetInt("sright",0);
		Debug.Log("Current srights :"+srights.ToString());
		// The decrement is checked before it is saved, so a stored 0 becomes -1 here and the
		// method returns with both the label and the pref unchanged.
		srights--;
		if (srights < 0)
		{
			return;
		}
		current.text = srights.ToString();
		Debug.Log("After srights :"+srights.ToString());
		PlayerPrefs.SetInt("sright",srights);
	}
	
	public void set()
	{
		int srights = PlayerPrefs.GetInt("sright",0);
		NPBinding.CloudServices.SetLong("sright",srights);
		Debug.Log("set "+srights.ToString());
	}
	
	
	public void get()
	{
		
		Debug.Log("get "+DoubleToInt(
		NPBinding.CloudServices.GetLong("sright")).ToString());
	}
	
	// Use this for initialization
	void Start () {
	
		current.text = PlayerPrefs.GetInt("sright",0).ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	int DoubleToInt(long d)
	{
      return System.Convert.ToInt32(d);
    }
}

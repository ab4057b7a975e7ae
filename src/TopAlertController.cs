using UnityEngine;

public class TopAlertController : MonoBehaviour {
	
	public GameObject container;
	public UILabel label;
	
	/// <summary>
	/// s is a localisation key, and '|' in its text becomes a line break. Every call moves the
	/// hide to 2 seconds after it.
	/// </summary>
	public void ShowText(string s) {
		container.SetActive(true);
        
        label.text = Localization.Get(s).Replace('|', '\n');
        
        CancelInvoke("HideText");
        Invoke("HideText", 2f);
	}
	
	public void HideText() {
        container.SetActive(false);
    }
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
}

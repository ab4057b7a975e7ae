using UnityEngine;

public class TranslateHelper : MonoBehaviour {

    public string key;
    public UILabel label;
    
    // Use this for initialization
    void Start () {
		// Here '|' becomes a comma, not the line break used by TopAlertController.
		label.text = Localization.Get(key).Replace("|", ",");
	}
	
	// Update is called once per frame
	void Update () {}
}

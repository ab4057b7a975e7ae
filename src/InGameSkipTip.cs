using UnityEngine;

public class InGameSkipTip : MonoBehaviour {
public GameObject skipcontainer;

public UILabel label;
	// Use this for initialization
	void Start () {

		// The skip-level value fills the placeholder in the localized text.
		string txt = Localization.Format("key_rewarded_text_new",StaticManager.skip_level_promotion_value.ToString()); 
		label.text = txt;
		skipcontainer.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Shows a popup's saved PlayerPrefs choice, localized, when the object starts and on each later
 * enable, and relabels it when a selection is made.
 */
using UnityEngine;

public class SelectboxChanged : MonoBehaviour {

	public string playerpref_key;
	public UILabel label;
	public UIPopupList pop;
	/// <summary>
	/// Fallback when nothing is saved: "quality_normal" for the quality key, "disabled" for any
	/// other key.
	/// </summary>
	private string default_pref { get { if (playerpref_key.Equals("qsettings_qmode")) return "quality_normal"; else return "disabled"; } }
	void Start () {
		pop = transform.GetComponent<UIPopupList>();	
		pop.value = PlayerPrefs.GetString(playerpref_key,default_pref );
		label.text = Localization.Get(pop.value);

	}
    public QualityManager qm;
	void OnEnable () {
		Debug.LogWarning(playerpref_key+ ":::" + PlayerPrefs.GetString(playerpref_key).ToString());
		// The same fallback as Start. On first enable pop may not be assigned yet, because Start
		// has not run.
		pop.value = PlayerPrefs.GetString(playerpref_key,default_pref);
		label.text = Localization.Get(pop.value);
	}
    private bool star_fix;

    public void onSelection()
	{
		try
		{
			// Only relabels; the new value is not saved to PlayerPrefs here.
			label.text = Localization.Get(pop.value);
			star_fix = true;
		}

		catch(UnityException e)
		{
			star_fix = true;
			
			Debug.Log("exception " + e.ToString());
		}

	}
}

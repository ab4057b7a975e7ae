/*
 * Shows the tip on enable if it was flagged, and records that the bonus terms were shown.
 */
using UnityEngine;

public class ThemeUnlockTipsContainerBonus : MonoBehaviour {

	public GameObject tip;

	void OnEnable () {
		if(StaticManager.bonus_already_tip) {
            tip.SetActive(true);
        }
        
        PlayerPrefs.SetInt("bonus_terms_shown", 1);
	}
}

/*
 * Holds five popup list references and calls Reset from both OnEnable and Start. Reset has an
 * empty body, so none of these calls change anything.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QualityManagerUIHelper : MonoBehaviour {

    public UIPopupList aa;
    public UIPopupList bloom;
    public UIPopupList effect;
    public UIPopupList vsync;
    public UIPopupList qmode;

	// Update is called once per frame
	void Update () {

	}

    void OnEnable()
    {
        Reset();
    }

    void Start()
    {
        Reset();
    }

    void Reset()
    {
        
    }
}

/*
 * Backs a yes/no popup: yes hides it, may send a tracking request, and opens store_link one second
 * later, while no just hides it; both paths reset StaticManager.other_apps_popup_show.
 */
using System.Collections;
using UnityEngine;

public class AlertContainer : MonoBehaviour
{
    public UILabel yes_text;
    public UILabel no_text;
    public UILabel message_text;

    public string store_link;

    public void yes()
    {
        this.transform.gameObject.SetActive(false);
        // Tracking is skipped unless track is set and track_url is longer than six characters, so
        // an empty URL sends nothing.
        if (track && track_url.Length > 6)
        {
            Debug.Log(track_url);
            WWW www = new WWW(track_url);
            StartCoroutine(WaitForRequestAdTrack(www));
        }
        Invoke("I_openlink", 1f);
    }

    void I_openlink()
    {
        StaticManager.other_apps_popup_show = false;
        Application.OpenURL(store_link);
    }

    public void no()
    {
        StaticManager.other_apps_popup_show = false;
        this.transform.gameObject.SetActive(false);
    }

    IEnumerator WaitForRequestAdTrack(WWW www)
    {
        // Waits for the request to finish; its outcome is only logged and changes nothing else.
        yield return www;
        // check for errors
        if (www.error == null)
        {
            Debug.Log("do:do:done");
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }

    public string track_url = "";
    public bool track;
}

/*
 * Runs a two-step orbit-camera tutorial with timed Invoke calls. Step one appears 1.4 s after
 * Start. nextSeq or the skip button moves to step two, which plays a zoom demo by switching view
 * points at 1, 2 and 3 s. At 4 s, finito shows a closing text, and 1.5 s later haydee restores the
 * UI, saves the tutorial flag and deactivates this object.
 */
using UnityEngine;

public class Orbit_tutorial_seq_1_controller : MonoBehaviour
{
    public UILabel label;
    public UILabel slabel;
    public GameObject skipButton;
    public GameObject seq_1;

    public GameObject seq_2;

    public GameObject zoom_1;
    public GameObject zoom_2;
    private bl_CameraOrbit bl;

    public GameUIManager gmui;
    /// <summary>
    /// Is 1 during step one; _nextSeq raises it, and nextButtton uses it to choose between jumping
    /// ahead and finishing.
    /// </summary>
    private int seq = 1;
    void Start()
    {
        label.text = Localization.Get("key_orbit_cam_preparing");
        slabel.text = "1/2";


        Invoke("StartAnimation_1", 1.4f);

    }

    private void StartAnimation_1()
    {
        seq_1.transform.gameObject.SetActive(true);
    }

    private void StartAnimation_2()
    {
    }

    public void _nextSeq() {
        // The zoom steps and finito call bl, so an object tagged orbitcam with a bl_CameraOrbit
        // must exist at this point.
        GameObject orbit_target = GameObject.FindGameObjectWithTag("orbitcam");
        if (orbit_target != null) {
            bl = orbit_target.transform.GetComponent<bl_CameraOrbit>();
        }
        seq++;
        slabel.text = "2/2";
        seq_1.SetActive(false);
        zoom_1.SetActive(true);
        seq_2.SetActive(true);
        label.text = Localization.Get("key_orbit_cam_zoom");
        // All four steps are queued at once with delays counted from now, so they run 1 s apart.
        Invoke("seq_2_1",1f);
        Invoke("seq_3_1", 2f);
        Invoke("seq_4_1",3f);
        Invoke("finito", 4f);
    }

    void finito()
    {
        label.text = Localization.Get("key_orbit_have_fun");
        zoom_2.SetActive(false);
        bl.SetViewPoint(10);
        Invoke("haydee",1.5f);
    }
    void seq_2_1()
    {
        zoom_1.SetActive(false);
        zoom_2.SetActive(true);
        bl.SetViewPoint(9);
    }
    void haydee()
    {
        gmui.displayUIObjects();
        PlayerPrefs.SetInt("orbitCamTutorial", 1);
        this.transform.gameObject.SetActive(false);
    }

    void seq_3_1() {
        zoom_1.SetActive(true);
        zoom_2.SetActive(false);
        bl.SetViewPoint(8);
    }

    void seq_4_1() {
        zoom_1.SetActive(false);
        zoom_2.SetActive(true);
        bl.SetViewPoint(9);
    }

    public void nextSeq() {
        Invoke("_nextSeq", 0.5f);
    }

    /// <summary>
    /// Skip button. It drops the pending timed steps; on step one it jumps to step two at once,
    /// otherwise it ends the tutorial. Debug.Break pauses only in the editor.
    /// </summary>
    public void nextButtton() {
        Debug.Break();
        CancelInvoke();
        if (seq == 1) _nextSeq();
        else {
            seq_2.transform.gameObject.SetActive(false);
            finito();
        }
    }
}

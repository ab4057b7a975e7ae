/*
 * Helper for tutorial step one. prepare sets the text and finds the orbit camera by tag, and the
 * move methods jump it to fixed view points. finish stops the Animator and, 2 s later, hide starts
 * step two on the sequence controller and deactivates this object.
 */
using UnityEngine;

public class orbit_cam_tutorial_seq_controller : MonoBehaviour
{
    public bl_CameraOrbit bl;

    public UILabel label;

    public Orbit_tutorial_seq_1_controller controller;

    public void prepare()
    {
        label.text = Localization.Get("key_orbit_cam_tutorial");

        // If no object has the orbitcam tag, bl keeps its inspector value.
        GameObject orbit_target = GameObject.FindGameObjectWithTag("orbitcam");
        if (orbit_target != null) {
            bl = (orbit_target.transform).GetComponent<bl_CameraOrbit>();
        }
    }

    public void orbit_cam_move_up() {
        bl.SetViewPoint(7);
    }
    public void orbit_cam_move_down() {
        bl.SetViewPoint(5);
    }
    public void orbit_cam_move_left() {
        bl.SetViewPoint(4);
    }
    public void orbit_cam_move_right() {
        bl.SetViewPoint(6);
    }

    public void finish() {
        transform.GetComponent<Animator>().enabled = false;
        Invoke("hide", 2f);
    }

    public void hide() {
        controller.nextSeq();
        this.transform.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

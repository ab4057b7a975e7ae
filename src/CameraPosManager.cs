/*
 * Moves a camera between preset points in pos while keeping it aimed at target. setPos(int) picks
 * a slot and shows the matching cerceveler entry a second later; Update eases the camera there,
 * and on arriving within 0.03 units of any slot but 0 sends it back to slot 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraPosManager : MonoBehaviour
{
	public List<Transform> pos = new List<Transform> ();
	public int pos_index;
	public GameObject cam;
	public GameObject default_pos;
	public GameObject target;
	public List<Transform> cerceveler = new List<Transform>();

    void Start ()
    {
        setPos(0);
    }

    /// <summary>
    /// Maps a part name to a slot index; several names can share a slot, and names not listed leave
    /// the camera unchanged.
    /// </summary>
    public void setPos (string s)
    {
        Debug.Log("setPos:done");
        switch (s)
        {
            case "default":
                setPos(0);
                break;
            case "ayna_eski":
                setPos(1);
                break;
            case "ayna_yeni":
                setPos(1);
                break;
            case "arka_ruzgarlik":
                setPos(4);
                break;
            case "ust_ruzgarlik":
                setPos(3);
                break;
            case "ozel_anten":
                setPos(6);
                break;
            case "normal_anten":
                setPos(5);
                break;
            case "taxi_top":
                setPos(2);
                break;
        }
    }

    void to_default ()
	{
        Debug.Log("To default");
		setPos ("default");
	}

    private int frame_index = -1;

    void activate_it ()
    {
        Debug.Log("Active It " + gameObject.name);
        // frame_index holds the index last passed to setPos, so cerceveler needs an entry for
        // every slot that can be requested.
        cerceveler[frame_index].transform.gameObject.SetActive(true);
    }

	public void setPos (int index)
	{
		// Calls made while a move is in progress are ignored; Update clears calculate before
		// calling to_default so the return to slot 0 gets through.
		if (calculate == true) {
			return;
		}
		calculate = true;

        foreach (Transform q in cerceveler)
        {
            q.transform.gameObject.SetActive(false);
        }

        pos_index = index;
        frame_index = index;
        Invoke("activate_it", 1f);
	}

    void Update()
    {
        if (StaticManager.selected_car > 0)
        {
            // Lerp by deltaTime * 3 covers about 5% of the remaining gap per frame at 60 fps, so
            // the approach slows as it nears the point.
            cam.transform.position = Vector3.Lerp(cam.transform.position, pos [pos_index].transform.position, Time.deltaTime * 3f);
            cam.transform.LookAt(target.transform.position);
            if (calculate == true && Vector3.Distance(cam.transform.position, pos [pos_index].transform.position) < 0.03f) {
                calculate = false;
                if (pos_index != 0) to_default();
            }
        }
        else
        {

            cam.transform.position = Vector3.Lerp(cam.transform.position, pos [pos_index].transform.position, Time.deltaTime * 3f);
            cam.transform.LookAt(target.transform.position);
            if (calculate == true && Vector3.Distance(cam.transform.position, pos [pos_index].transform.position) < 0.03f) {
                calculate = false;
                if (pos_index != 0) to_default();
            }
        }
    }

    private bool calculate = false;
}

/*
 * Camera mover with two modes: calculate eases toward pos[s] and, within 0.03 units, hands off to
 * go_back, which eases toward default_pos and then stops. setPos(99) is the sentinel for the
 * default view and is used at start.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraPosManager2 : MonoBehaviour
{
    public List<Transform> pos = new List<Transform>(); 
	public int pos_index;
	public GameObject cam;
	public GameObject default_pos;
	public GameObject target;
	public List<Transform> cerceveler = new List<Transform>();
    private Vector3 target_pos;
    public bool calculate;
    public bool go_back;

    void Start()
    {
        setPos(99);
    }

    public void setPos (int s)
    {
        // Every frame object is hidden on each call; only a non-default call schedules
        // activate_it, which shows cerceveler[pos_index] one second later.
        foreach (Transform q in cerceveler)
        {
            q.transform.gameObject.SetActive(false);
        }
        if (s == 99)
        {
            target_pos = default_pos.transform.position;
            pos_index = 0;
            go_back = true;
            calculate = false;
        } 
        else
        {
            pos_index = s;
            calculate = true;
            go_back = false;
            Debug.Log("s:" + pos_index.ToString());
            target_pos = pos[pos_index].transform.position;
            Invoke("activate_it", 1f);
        }

    }

	void to_default ()
	{
        Debug.Log("To default");
		setPos (99);
	}
   
    void activate_it ()
    {
        Debug.Log("Active It " + gameObject.name);
        cerceveler[pos_index].transform.gameObject.SetActive(true);
    }

	void Update ()
	{
		if (calculate == true) {
			cam.transform.position = Vector3.Lerp (cam.transform.position, target_pos, Time.deltaTime * 3f);
            cam.transform.LookAt(target.transform.position);

            // to_default already switches to go_back with target_pos at default_pos, so the
            // go_back block below starts the return in this same frame.
            if (Vector3.Distance (cam.transform.position, target_pos) < 0.03f) {
				to_default ();
				calculate = false;
			}
		}
        if (go_back == true)
        {
            cam.transform.position = Vector3.Lerp(cam.transform.position, target_pos, Time.deltaTime * 3f);
            cam.transform.LookAt(target.transform.position);

            if (Vector3.Distance(cam.transform.position, target_pos) < 0.03f)
            {
                go_back = false;
            }
        }
	}

}

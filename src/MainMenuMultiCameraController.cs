/*
 * Eases a menu camera toward one of several preset positions while it faces the matching target.
 * pos and targets are parallel lists indexed by pos_index, and deactivate stops every update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuMultiCameraController : MonoBehaviour
{
	public List<Transform> pos = new List<Transform>();

	public List<Transform> targets = new List<Transform>();

	public Vector3 targetAngle = new Vector3(0f, 345f, 0f);

	private Vector3 currentAngle;

	public GameObject cam;

	public GameObject target;

	private int pos_index;

	private bool calculate;

	private bool status = true;

	private Quaternion rot;

	private GoTween tween;

	private void Start()
	{
	}

	public void setPos(int a)
	{
		calculate = true;
		pos_index = a;
	}

	public void activate()
	{
		Debug.Log("mm cam control activated");
		status = true;
	}

	public void deactivate()
	{
		Debug.Log("mm cam control deactivated");
		status = false;
	}

	private void Update()
	{
		if (status)
		{
			if (Input.GetKeyUp(KeyCode.Q))
			{
				pos_index++;
				// Q cycles through the positions and wraps back to the start, so with 3 entries
				// index 2 becomes 0.
				if (pos_index >= pos.Count)
				{
					pos_index = 0;
				}
				setPos(pos_index);
			}
			// A lerp factor of deltaTime*3 closes a share of the remaining gap each frame, so the
			// camera eases in rather than moving at a fixed speed.
			cam.transform.position = Vector3.Lerp(cam.transform.position, pos[pos_index].transform.position, Time.deltaTime * 3f);
			cam.transform.LookAt(targets[pos_index].transform.position);
		}
	}
}

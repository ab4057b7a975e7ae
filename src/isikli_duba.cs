/*
 * Flashes a lens flare. seq_1 sets brightness to full; after time_seq_wait, seq_2 lets Update lerp
 * it toward zero, and seq_1 follows again time_seq_wait later. start_type 0 starts this on a
 * timer, while 1 waits for the first "truck" object to enter the trigger.
 */
using System;
using UnityEngine;

public class isikli_duba : MonoBehaviour
{
	public float time_seqs_first_activation = 3f;

	public float time_seq_wait = 1f;

	public float time_animation_total = 1f;

	public LensFlare fl;

	private float value = 1f;

	private bool activated = false;

	private bool fadeout = false;

	public int start_type;

	private bool trigger_check;

	private void Start()
	{
		if (start_type == 0)
		{
			Invoke("startAnimation", time_seqs_first_activation);
		}
		if (start_type == 1)
		{
			trigger_check = true;
		}
	}

	private void startAnimation()
	{
		seq_1();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (trigger_check && other.transform.gameObject.name.ToString().Contains("truck") && !activated)
		{
			activated = true;
			startAnimation();
		}
	}

	private void seq_1()
	{
		value = 1f;
		fl.enabled = false;
		fl.brightness = 1f;
		fl.enabled = true;
		Invoke("seq_2", time_seq_wait);
		fadeout = false;
	}

	private void seq_2()
	{
		fadeout = true;
		Invoke("seq_1", time_seq_wait);
	}

	private void Update()
	{
		if (fadeout)
		{
			// Each frame keeps (1 - deltaTime*time_animation_total) of the brightness, about 98%
			// per frame at 60 fps with the default of 1, so the fade depends on frame rate.
			value = Mathf.Lerp(value, 0f, Time.deltaTime * time_animation_total);
			fl.brightness = value;
		}
		if (Input.GetKeyUp(KeyCode.C))
		{
			fl.brightness = 0.5f;
		}
	}
}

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
		// start_type 0 blinks after time_seqs_first_activation. 1 waits for an object named with
		// "truck" to enter. Other values never blink.
		if (this.start_type == 0)
		{
			base.Invoke("startAnimation", this.time_seqs_first_activation);
		}
		if (this.start_type == 1)
		{
			this.trigger_check = true;
		}
	}

	private void startAnimation()
	{
		this.seq_1();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (this.trigger_check && other.transform.gameObject.name.ToString().Contains("truck") && !this.activated)
		{
			// activated lets the trigger start the loop only once.
			this.activated = true;
			this.startAnimation();
		}
	}

	/// <summary>
	/// seq_1 and seq_2 call each other: full brightness, then a fade, each lasting time_seq_wait.
	/// The defaults give a 2 s cycle.
	/// </summary>
	private void seq_1()
	{
		this.value = 1f;
		this.fl.enabled = false;
		this.fl.brightness = 1f;
		this.fl.enabled = true;
		base.Invoke("seq_2", this.time_seq_wait);
		this.fadeout = false;
	}

	private void seq_2()
	{
		this.fadeout = true;
		base.Invoke("seq_1", this.time_seq_wait);
	}

	private void Update()
	{
		if (this.fadeout)
		{
			// Exponential decay. With time_animation_total 1 at 60 fps, about 36% of the
			// brightness remains after one second.
			this.value = Mathf.Lerp(this.value, 0f, Time.deltaTime * this.time_animation_total);
			this.fl.brightness = this.value;
		}
		if (Input.GetKeyUp(KeyCode.C))
		{
			this.fl.brightness = 0.5f;
		}
	}
}

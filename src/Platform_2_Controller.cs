/*
 * Vertical moving platform. The first car to enter its trigger starts, after
 * time_seqs_first_activation, an endless tween along local Y between -2.76 and 1.289. start_type
 * picks the starting end (0 is low, any other value is high), both for the reset in Start and for
 * the first leg. seq_1 rises and seq_2 falls, each scheduling the other time_seq_wait after it
 * finishes, and OnDestroy removes both tweens.
 */
using System;
using UnityEngine;

public class Platform_2_Controller : MonoBehaviour
{
	public GameObject panel;

	public GameObject direk;

	public float time_animation_total = 2f;

	public float time_seqs_first_activation = 3f;

	public float time_seq_wait = 2f;

	/// <summary>
	/// Set on the first matching entry and never cleared, so the loop starts only once per
	/// platform.
	/// </summary>
	private bool activated;

	private Transform car_collider;

	public int start_type;

	public int type;

	private GoTween tween_1;

	private GoTween tween_2;

	private void Start()
	{
		ResetAnimation();
	}

	private void OnDestroy()
	{
		Go.removeTween(tween_1);
		Go.removeTween(tween_2);
	}

	private void StartAnimation()
	{
		Debug.Log("StartAnimation");
		// With a nonzero start_type the panel snaps to the top and the first tween goes down, from
		// 1.289 to -2.76, over time_animation_total seconds.
		if (start_type == 0)
		{
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, -2.76f, panel.transform.localPosition.z);
			seq_1();
		}
		else
		{
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, 1.289f, panel.transform.localPosition.z);
			seq_2();
		}
	}

	public void seq_2()
	{
		PositionTweenProperty property = new PositionTweenProperty(new Vector3(panel.transform.localPosition.x, -2.76f, panel.transform.localPosition.z), false, true);
		GoTweenConfig goTweenConfig = new GoTweenConfig();
		goTweenConfig.addTweenProperty(property);
		goTweenConfig.onComplete(delegate(AbstractGoTween f)
		{
			Invoke("seq_1", time_seq_wait);
		});
		tween_2 = new GoTween(panel.transform, time_animation_total, goTweenConfig);
		Go.addTween(tween_2);
	}

	public void seq_1()
	{
		PositionTweenProperty property = new PositionTweenProperty(new Vector3(panel.transform.localPosition.x, 1.289f, panel.transform.localPosition.z), false, true);
		GoTweenConfig goTweenConfig = new GoTweenConfig();
		goTweenConfig.addTweenProperty(property);
		goTweenConfig.onComplete(delegate(AbstractGoTween f)
		{
			Invoke("seq_2", time_seq_wait);
		});
		tween_1 = new GoTween(panel.transform, time_animation_total, goTweenConfig);
		Go.addTween(tween_1);
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.transform.gameObject.name.Contains("truck") && activated)
		{
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("trigger enter layer " + other.transform.gameObject.layer.ToString());
		Debug.Log("trigger enter name " + other.transform.gameObject.name.ToString());
		if (!activated)
		{
			// Any name containing "truck" or "shadow_patch", or the Car tag, counts as a car here.
			if (other.transform.gameObject.name.Contains("truck") || other.transform.gameObject.name.Contains("shadow_patch") || other.transform.gameObject.tag == "Car")
			{
				activated = true;
				Invoke("StartAnimation", time_seqs_first_activation);
			}
			return;
		}
	}

	public void ResetAnimation()
	{
		if (start_type == 0)
		{
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, -2.76f, panel.transform.localPosition.z);
		}
		else
		{
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, 1.289f, panel.transform.localPosition.z);
		}
	}

	private void Update()
	{
	}
}

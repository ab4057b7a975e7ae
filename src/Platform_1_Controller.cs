/*
 * Moving platform that carries the car. When a car collider enters, the car's controller is
 * re-parented under the panel so it rides along, and a sprite animation starts. After
 * time_seqs_first_activation, the panel begins an endless back-and-forth along local Z between
 * -1.71 and 1.41. seq_1 and seq_2 chain each other through tween completion plus a time_seq_wait
 * delay, and leaving the trigger restores the car's original parent.
 */
using System;
using UnityEngine;

public class Platform_1_Controller : MonoBehaviour
{
	public GameObject panel;

	public float time_animation_total = 2f;

	public float time_seqs_first_activation = 3f;

	public float time_seq_wait = 2f;

	/// <summary>
	/// Holds the original parent of the car controller, saved on entry and restored on exit; it
	/// remembers only the most recent car.
	/// </summary>
	private Transform carparent;

	public sprite_animator ss;

	private int wheels;

	private bool brakeforce;

	/// <summary>
	/// Guards entry and exit so the car is re-parented once per visit, and carparent is not
	/// overwritten with the panel itself.
	/// </summary>
	private bool activated;

	private GoTween tween_1;

	private GoTween tween_2;

	private void Start()
	{
		ResetAnimation();
	}

	private void StartAnimation()
	{
		// A new entry's loop replaces the one an earlier entry started.
		CancelInvoke("seq_1");
		CancelInvoke("seq_2");
		Go.removeTween(tween_1);
		Go.removeTween(tween_2);
		ResetAnimation();
		panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y, panel.transform.localPosition.z);
		seq_1();
	}

	private void OnTriggerEnter(Collider other)
	{
		print(other.transform.gameObject.name);
		if (other.transform.gameObject.name.StartsWith("game_truck") || other.transform.gameObject.name.Contains("shadow_patch") || other.transform.gameObject.name.Contains("car_collider") || other.transform.gameObject.tag == "Car")
		{
			if (!activated)
			{
				activated = true;
				ss.StartAnimation(time_seqs_first_activation, time_animation_total * 0.9f);
				// The entering object must carry a ColliderPatch; its carController's transform is
				// the one that gets moved.
				carparent = other.transform.gameObject.GetComponent<ColliderPatch>().carController.transform.parent;
				other.transform.gameObject.GetComponent<ColliderPatch>().carController.transform.parent = panel.transform;
				Invoke("StartAnimation", time_seqs_first_activation);
			}
			return;
		}
	}

	private void OnDestroy()
	{
		Go.removeTween(tween_1);
		Go.removeTween(tween_2);
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.transform.gameObject.name.StartsWith("game_truck") || other.transform.gameObject.name.Contains("shadow_patch") || other.transform.gameObject.name.Contains("car_collider") || other.transform.gameObject.tag == "Car")
		{
			if (activated)
			{
				other.transform.gameObject.GetComponent<ColliderPatch>().carController.transform.parent = carparent;
				activated = false;
			}
			return;
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contactPoint in collision.contacts)
		{
			Debug.DrawRay(contactPoint.point, contactPoint.normal, Color.white);
			if (collision.collider.transform.name.StartsWith("Wheel"))
			{
				wheels++;
			}
		}
		wheels = 0;
	}

	public void seq_2()
	{
		// The target z of -1.71 matches ResetAnimation, so seq_2 returns the panel to its start; x
		// and y are read when the tween is created.
		PositionTweenProperty property = new PositionTweenProperty(new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y, -1.71f), false, true);
		GoTweenConfig goTweenConfig = new GoTweenConfig();
		goTweenConfig.addTweenProperty(property);
		goTweenConfig.onComplete(delegate(AbstractGoTween f)
		{
			Invoke("seq_1", time_seq_wait);
		});
		tween_1 = new GoTween(panel.transform, time_animation_total, goTweenConfig);
		Go.addTween(tween_1);
	}

	public void seq_1()
	{
		// seq_1 pushes the panel to z 1.41. With the defaults it moves for 2 s, waits 2 s, returns
		// for 2 s and waits 2 s, an 8-second cycle.
		PositionTweenProperty property = new PositionTweenProperty(new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y, 1.41f), false, true);
		GoTweenConfig goTweenConfig = new GoTweenConfig();
		goTweenConfig.addTweenProperty(property);
		goTweenConfig.onComplete(delegate(AbstractGoTween f)
		{
			Invoke("seq_2", time_seq_wait);
		});
		tween_2 = new GoTween(panel.transform, time_animation_total, goTweenConfig);
		Go.addTween(tween_2);
	}

	public void ResetAnimation()
	{
		panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y, -1.71f);
	}

	private void Update()
	{
	}
}

/*
 * Switches groups of car light objects on and off and runs a blinking turn signal. Signal picks a
 * side, resets its counter and calls startSignal. startSignal lights that side, schedules it off
 * after signalTimeout, and reschedules itself every 2 × signalTimeout until that side's count is
 * reached. StopLights pushes both counters to their limits.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarLightController : MonoBehaviour
{
	public enum ESignalTYPE
	{
		LEFT,
		RIGHT
	}

	public List<GameObject> front_lights = new List<GameObject>();

	public List<GameObject> stop_lights = new List<GameObject>();

	public List<GameObject> reverse_lights = new List<GameObject>();

	public List<GameObject> left_signals = new List<GameObject>();

	public List<GameObject> right_signals = new List<GameObject>();

	/// <summary>
	/// Number of flashes per Signal call on each side. With 3 and a signalTimeout of 0.5, a signal
	/// flashes at 0, 1 and 2 seconds, each for 0.5 s, ending at about 2.5 s.
	/// </summary>
	public int signalLeftCount = 3;

	public int signalRightCount = 3;

	public float signalTimeout = 0.5f;

	private int signalLeftIndex;

	private int signalRightIndex;

	private ESignalTYPE signalTask;

	private void Start()
	{
	}

	public void FrontLights(bool s)
	{
		foreach (GameObject front_light in front_lights)
		{
			front_light.SetActive(s);
		}
	}

	public void StopLights(bool s)
	{
		if (s)
		{
			signalRightIndex = signalRightCount;
			signalLeftIndex = signalLeftCount;
		}
		foreach (GameObject stop_light in stop_lights)
		{
			stop_light.SetActive(s);
		}
	}

	public void ReverseLights(bool s)
	{
		foreach (GameObject reverse_light in reverse_lights)
		{
			reverse_light.SetActive(s);
		}
	}

	/// <summary>
	/// This method and the On/Off methods are called through Invoke by their string names, so
	/// renaming any of them breaks the blinking chain. The index is incremented before the check,
	/// so the count includes the current flash.
	/// </summary>
	private void startSignal()
	{
		if (signalTask == ESignalTYPE.LEFT)
		{
			signalLeftIndex++;
			SignalLeftOn();
			Invoke("SignalLeftOff", signalTimeout);
		}
		if (signalTask == ESignalTYPE.RIGHT)
		{
			signalRightIndex++;
			SignalRightOn();
			Invoke("SignalRightOff", signalTimeout);
		}
		if (signalTask == ESignalTYPE.LEFT && signalLeftIndex < signalLeftCount)
		{
			Invoke("startSignal", signalTimeout * 2f);
		}
		if (signalTask == ESignalTYPE.RIGHT && signalRightIndex < signalRightCount)
		{
			Invoke("startSignal", signalTimeout * 2f);
		}
	}

	/// <summary>
	/// Only the most recent side is tracked; calling again resets that side's counter to zero and
	/// drops the blink still scheduled.
	/// </summary>
	public void Signal(ESignalTYPE s)
	{
		CancelInvoke("startSignal");
		signalTask = s;
		if (s == ESignalTYPE.LEFT)
		{
			signalLeftIndex = 0;
		}
		if (s == ESignalTYPE.RIGHT)
		{
			signalRightIndex = 0;
		}
		startSignal();
	}

	public void SignalLeftOn()
	{
		foreach (GameObject left_signal in left_signals)
		{
			left_signal.SetActive(true);
		}
	}

	public void SignalLeftOff()
	{
		foreach (GameObject left_signal in left_signals)
		{
			left_signal.SetActive(false);
		}
	}

	public void SignalRightOn()
	{
		foreach (GameObject right_signal in right_signals)
		{
			right_signal.SetActive(true);
		}
	}

	public void SignalRightOff()
	{
		foreach (GameObject right_signal in right_signals)
		{
			right_signal.SetActive(false);
		}
	}

	private void Update()
	{
	}
}

// Stand-in for NWH Vehicle Physics (NWH.VehiclePhysics): VehicleController and its parts, CameraChanger and
// CameraFollow. It keeps what the scripts tell the vehicle and gives it back, logging the changes; it does not
// simulate a car. Not NWH's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NWH.VehiclePhysics
{
	public class VehicleController : MonoBehaviour
	{
		public static VehicleController controllerInstance;

		public VehicleInput input = new VehicleInput();
		public Brakes brakes = new Brakes();
		public Transmission transmission = new Transmission();
		public Engine engine = new Engine();
		public Steering steering = new Steering();
		public Effects effects = new Effects();
		public bool StartEngineOnFirstLoad;

		void Awake()
		{
			controllerInstance = this;
		}

		// Holds the car: brakes on and full handbrake.
		public void CarStop()
		{
			Debug.Log("VehicleController: CarStop");
			brakes.Active = true;
			input.Handbrake = 1f;
		}

		// Lets the car go: brakes and handbrake off.
		public void CarStart()
		{
			Debug.Log("VehicleController: CarStart");
			brakes.Active = false;
			input.Handbrake = 0f;
		}
	}

	// Steering and throttle (-1..1) are kept without a log line, as they change every frame.
	[Serializable]
	public class VehicleInput
	{
		float handbrake;
		public float Horizontal;
		public float Vertical;

		public float Handbrake
		{
			get { return handbrake; }
			set { if (value != handbrake) Debug.Log("VehicleController: handbrake " + value); handbrake = value; }
		}
	}

	[Serializable]
	public class Brakes
	{
		bool active;

		public bool Active
		{
			get { return active; }
			set { if (value != active) Debug.Log("VehicleController: brakes " + (value ? "on" : "off")); active = value; }
		}
	}

	[Serializable]
	public class Transmission
	{
		public enum TransmissionType { Manual }

		public TransmissionType transmissionType;

		// -1 reverse, 0 neutral, 1 and up forward.
		public int Gear { get; private set; }

		public void ShiftInto(int gear, bool startTimer)
		{
			if (gear != Gear)
				Debug.Log("VehicleController: gear " + gear);
			Gear = gear;
		}
	}

	[Serializable]
	public class Engine
	{
		// Not NWH's API: whether Start was called.
		public bool IsRunning { get; private set; }

		public void Start()
		{
			if (!IsRunning)
				Debug.Log("VehicleController: engine start");
			IsRunning = true;
		}
	}

	[Serializable]
	public class Steering
	{
		public float lowSpeedAngle = 35f;   // degrees at full steering, at low speed
	}

	[Serializable]
	public class Effects
	{
		public Lights lights = new Lights();
	}

	[Serializable]
	public class Lights
	{
		public VehicleLight stopLights = new VehicleLight("stop lights");
	}

	[Serializable]
	public class VehicleLight
	{
		string name;

		internal VehicleLight(string name) { this.name = name; }

		bool on;

		public void TurnOn()
		{
			if (!on)
				Debug.Log("VehicleController: " + name + " on");
			on = true;
		}
	}

	public class CameraChanger : MonoBehaviour
	{
		public static CameraChanger controllerInstance;

		public List<GameObject> vehicleCameras = new List<GameObject>();
		int current;

		void Awake()
		{
			controllerInstance = this;
		}

		// Turns on camera i of the list and the others off (all off for an index outside the list).
		public void SetCamera(int i)
		{
			current = i;
			for (int j = 0; j < vehicleCameras.Count; j++)
				if (vehicleCameras[j] != null)
					vehicleCameras[j].SetActive(j == i);
		}

		// The Transform of the current camera (the scripts look at it), or null.
		public Transform GetCamera()
		{
			return current >= 0 && current < vehicleCameras.Count && vehicleCameras[current] != null ? vehicleCameras[current].transform : null;
		}
	}

	public class CameraFollow : MonoBehaviour { }
}

// Stand-in for the Unity engine (UnityEngine): Input (keys, mouse, touches, acceleration; no axes) fed by EngineHost. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		class Finger { public int id; public Vector2 pos; public TouchPhase phase; public readonly Queue<(TouchPhase, Vector2)> events = new Queue<(TouchPhase, Vector2)>(); public bool gone; }
		static readonly List<(KeyCode key, bool down)> keyEvents = new List<(KeyCode, bool)>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), downs = new HashSet<KeyCode>(), ups = new HashSet<KeyCode>();
		static readonly List<Finger> fingers = new List<Finger>();
		static Touch[] current = new Touch[0];
		static Vector3 mouse, accel;

		internal static void Clear()
		{
			keyEvents.Clear(); held.Clear(); downs.Clear(); ups.Clear(); fingers.Clear();
			current = new Touch[0]; mouse = Vector3.zero; accel = Vector3.zero;
		}
		internal static void Key(KeyCode k, bool down) => keyEvents.Add((k, down));
		internal static void SetAcceleration(Vector3 a) => accel = a;
		internal static void TouchEvent(int id, TouchPhase phase, Vector2 pos)
		{
			var f = fingers.Find(x => x.id == id && !x.gone);
			if (f == null)
			{
				if (phase != TouchPhase.Began) return;
				f = new Finger { id = id, pos = pos, phase = TouchPhase.Stationary };
				fingers.Add(f);
			}
			if (phase == TouchPhase.Ended) f.gone = true;
			f.events.Enqueue((phase, pos));
		}

		internal static void BeginFrame()
		{
			downs.Clear(); ups.Clear();
			var seen = new HashSet<KeyCode>();
			for (int i = 0; i < keyEvents.Count;)
			{
				var (k, down) = keyEvents[i];
				if (!seen.Add(k)) { i++; continue; }
				keyEvents.RemoveAt(i);
				if (down) { if (held.Add(k)) downs.Add(k); }
				else if (held.Remove(k)) ups.Add(k);
			}
			fingers.RemoveAll(f => f.phase == TouchPhase.Ended && f.events.Count == 0);
			var list = new List<Touch>();
			foreach (var f in fingers)
			{
				Vector2 delta = Vector2.zero;
				if (f.events.Count > 0)
				{
					var (ph, p) = f.events.Dequeue();
					if (ph == TouchPhase.Ended) p = f.pos;
					delta = ph == TouchPhase.Moved ? p - f.pos : Vector2.zero;
					f.phase = ph; f.pos = p;
				}
				else f.phase = TouchPhase.Stationary;
				list.Add(new Touch { fingerId = f.id, position = f.pos, deltaPosition = delta, phase = f.phase });
				if (f.id == 0) mouse = f.pos;
			}
			current = list.ToArray();
		}

		static Touch? Finger0() { foreach (var t in current) if (t.fingerId == 0) return t; return null; }

		public static bool GetKeyDown(KeyCode key) => downs.Contains(key);
		public static bool GetKeyUp(KeyCode key) => ups.Contains(key);
		/// <summary>
		/// Only button 0 can be down here, and only through finger 0's touch; Unity also reports
		/// buttons 1 and 2 from the mouse.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && Finger0() is Touch t && t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
		public static bool GetMouseButtonDown(int button) => button == 0 && Finger0() is Touch t && t.phase == TouchPhase.Began;
		public static bool GetMouseButtonUp(int button) => button == 0 && Finger0() is Touch t && t.phase == TouchPhase.Ended;
		public static Vector3 mousePosition => mouse;
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();
		public static Touch GetTouch(int index) => current[index];
		public static Vector3 acceleration => accel;
		/// <summary>
		/// An axis name that is not defined gives 0 here, unlike Unity, which throws an
		/// ArgumentException.
		/// </summary>
		public static float GetAxis(string axisName) => 0f;   // the host sets no axis
		public static float GetAxisRaw(string axisName) => GetAxis(axisName);
	}
}

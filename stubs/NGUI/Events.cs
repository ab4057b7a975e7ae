// Stand-in for NGUI (Tasharen's UI library): EventDelegate lists and UICamera, which delivers the clicks that the
// host makes with UICamera.Click (not NGUI API). Not NGUI's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	EventDelegate(Callback callback) { this.callback = callback; }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		return Add(list, callback);
	}

	// Runs every delegate of the list in order.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToArray())
			if (d.callback != null)
				d.callback();
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject current;   // the object under the touch
	}

	// The touches in progress: during UICamera.Click, the one that clicks.
	public static List<MouseOrTouch> activeTouches = new List<MouseOrTouch>();

	static Camera madeCamera;

	// The Camera of the first UICamera object, else Camera.main, else one made on demand.
	public static Camera mainCamera
	{
		get
		{
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UICamera)))
			{
				Camera c = ((UICamera)o).GetComponent<Camera>();
				if (c != null)
					return c;
			}
			if (Camera.main != null)
				return Camera.main;
			if (madeCamera == null)
				madeCamera = new GameObject("UICamera (made)").AddComponent<Camera>();
			return madeCamera;
		}
	}

	// Not NGUI API: the host's click on an NGUI object. Sends OnClick to the object's components (no error when
	// none has it) and runs its UIButton.onClick delegates. An inactive object, a disabled UIButton or a disabled
	// collider ignores the click, as in NGUI.
	public static void Click(GameObject go)
	{
		if (go == null)
			return;
		if (!go.activeInHierarchy)
		{
			Debug.Log("click ignored: " + go.name + " (inactive)");
			return;
		}
		UIButton button = go.GetComponent<UIButton>();
		Collider col = go.GetComponent<Collider>();
		if ((button != null && !button.enabled) || (col != null && !col.enabled))
		{
			Debug.Log("click ignored: " + go.name + " (disabled)");
			return;
		}
		MouseOrTouch touch = new MouseOrTouch();
		touch.current = go;
		activeTouches.Add(touch);
		try
		{
			foreach (Component c in go.transform.GetComponentsInChildren<Component>())
			{
				if (c.gameObject != go)
					continue;
				MethodInfo m = c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null)
					Run(() => m.Invoke(c, null));
			}
			foreach (Component c in go.transform.GetComponentsInChildren<UIButton>())
				if (c.gameObject == go)
					Run(() => EventDelegate.Execute(((UIButton)c).onClick));
		}
		finally
		{
			activeTouches.Remove(touch);
		}
	}

	// As in Unity, an exception in a handler is logged and the click goes on.
	static void Run(Action a)
	{
		try { a(); }
		catch (Exception e)
		{
			Debug.LogError((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString());
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject, TextAsset, attributes. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => objName;
		internal virtual void SetName(string v) => objName = v ?? "";

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => World.Destroy(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			// A child is handled here by marking its root. Unity keeps only root objects: for a
			// child it logs a warning and does not mark anything.
			if (go != null) go.transform.root.gameObject.ddol = true;
		}
		public static Object[] FindObjectsOfType(Type type) => World.Find(type, false);
		public static Object Instantiate(Object original) => World.Instantiate(original, false, default, default, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => World.Instantiate(original, true, position, rotation, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => World.Instantiate(original, true, position, rotation, parent);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool selfActive = true, isAsset, ddol;
		/// <summary>
		/// Any string can be set as the tag here; Unity throws a UnityException for a tag that is
		/// not defined.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool isStatic { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			isAsset = World.assetDepth > 0;
			var t = new Transform(); t.go = this; comps.Add(t);
			World.objects.Add(this);
		}

		public Transform transform => (Transform)comps[0];
		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active => activeInHierarchy;
		internal bool Live => !destroyed && !isAsset && activeInHierarchy;

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			World.SyncTree(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			World.Sync(c);
			return c;
		}

		public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
		public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
		public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in comps) if (c is T t) l.Add(t); return l.ToArray(); }
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var l = new List<Component>(); Collect(typeof(T), includeInactive, l);
			var a = new T[l.Count]; for (int i = 0; i < a.Length; i++) a[i] = (T)(object)l[i]; return a;
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var l = new List<Component>(); Collect(type, includeInactive, l); return l.ToArray();
		}
		internal void Collect(Type type, bool includeInactive, List<Component> into)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (var c in comps) if (type.IsInstanceOfType(c)) into.Add(c);
			foreach (var ch in transform.children) ch.gameObject.Collect(type, includeInactive, into);
		}

		public void SendMessage(string methodName) => World.SendMessage(this, methodName, false, null);
		public void SendMessage(string methodName, object value) => World.SendMessage(this, methodName, true, value);

		public static GameObject Find(string name)
		{
			// Only an exact name matches here; Unity's Find also takes a path with '/' through the
			// hierarchy.
			foreach (var g in World.objects) if (g.Live && g.name == name) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here; Unity throws a UnityException.
			foreach (var g in World.objects) if (g.Live && g.tag == tag) return g;
			return null;
		}
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var g = new GameObject(type.ToString());
			g.AddComponent<MeshRenderer>();
			// Every type but Sphere gets a BoxCollider, and no MeshFilter is added. Unity adds a
			// MeshFilter, a capsule collider for Capsule and Cylinder, and a mesh collider for
			// Plane and Quad.
			if (type == PrimitiveType.Sphere) g.AddComponent<SphereCollider>(); else g.AddComponent<BoxCollider>();
			return g;
		}
	}

	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		internal override string GetName() => go != null ? go.name : base.GetName();
		internal override void SetName(string v) { if (go != null) go.name = v; else base.SetName(v); }
		public bool CompareTag(string tag) => go.tag == tag;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) => go.GetComponentsInChildren(type, includeInactive);
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		internal bool en = true;
		public bool enabled { get => en; set { if (en == value) return; en = value; World.Sync(this); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, running, started;

		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => World.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => World.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => World.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => World.CancelInvoke(this, methodName);
		public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => World.StartCoroutine(this, methodName, false, null);
		public Coroutine StartCoroutine(string methodName, object value) => World.StartCoroutine(this, methodName, true, value);
	}

	public class ScriptableObject : Object { }

	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];
		public string text => System.Text.Encoding.UTF8.GetString(data);
		public byte[] bytes => data;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double until;
		internal int stepFrame = -1;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute { }
	public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}
}

namespace UnityEngine.UI { internal class _Ns { } }
namespace UnityEditor { internal class _Ns { } }

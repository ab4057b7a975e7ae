// Stand-in for the Unity engine (UnityEngine): the world of objects, messages, invokes, coroutines, destroy and the frame loop. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int assetDepth;
		internal static bool deferAwake;
		internal static int frame;
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Inv> invokes = new List<Inv>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		class Inv { public MonoBehaviour mb; public string name; public MethodInfo m; public double due; public float rate; public bool dead; }

		internal static void Clear()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear();
			assetDepth = 0; deferAwake = false; frame = 0;
		}

		// ---- messages ----
		internal static MethodInfo Method(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (methods.TryGetValue(key, out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		internal static void LogException(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			// Only the first stack trace line is logged with the message, unlike Unity, whose
			// console entry carries the whole stack trace.
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + (at.Length > 0 ? " (" + at + ")" : ""));
		}

		internal static object Call(Object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (Exception e) { LogException(e); return null; }
		}

		// Runs a message if the component's type has it (with the argument, or without one).
		internal static bool Message(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
		{
			var m = hasArg ? Method(mb.GetType(), name, 1) : null;
			object[] args = null;
			if (m != null && (arg == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) args = new[] { arg };
			else { m = Method(mb.GetType(), name, 0); if (m == null) return false; }
			var r = Call(mb, m, args);
			if (r is IEnumerator e && !mb.destroyed && mb.go.activeInHierarchy) StartCoroutine(mb, e);
			return true;
		}

		internal static void SendMessage(GameObject go, string name, bool hasArg, object arg)
		{
			bool any = false;
			foreach (var c in go.comps.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) any |= Message(mb, name, arg, hasArg);
			if (!any) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Broadcast(GameObject go, string name, object arg)
		{
			if (!go.Live) return;
			foreach (var c in go.comps.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Message(mb, name, arg, true);
		}

		// ---- activation ----
		internal static void Sync(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.destroyed || mb.go == null) return;
			var go = mb.go;
			if (go.Live)
			{
				if (deferAwake && !mb.awoken) return;
				if (!mb.awoken)
				{
					mb.awoken = true;
					Message(mb, "Awake");
					if (mb.destroyed || !go.Live) return;
				}
				if (mb.en && !mb.running) { mb.running = true; Message(mb, "OnEnable"); }
				else if (!mb.en && mb.running) { mb.running = false; Message(mb, "OnDisable"); }
			}
			else
			{
				if (!go.destroyed && !go.activeInHierarchy) StopCoroutines(mb);
				if (mb.running) { mb.running = false; Message(mb, "OnDisable"); }
			}
		}

		internal static void SyncTree(GameObject go)
		{
			if (go == null || go.destroyed) return;
			foreach (var c in go.comps.ToArray()) Sync(c);
			foreach (var ch in go.transform.children.ToArray()) SyncTree(ch.gameObject);
		}

		internal static void SyncAll()
		{
			foreach (var g in objects.ToArray())
				if (!g.destroyed && !g.isAsset) foreach (var c in g.comps.ToArray()) Sync(c);
		}

		// ---- destroy ----
		internal static void Destroy(Object o)
		{
			if (o is null || o.destroyed) return;
			if (o is Transform) { Debug.LogError("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); return; }
			if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o);
		}

		internal static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				var list = pendingDestroy.ToArray(); pendingDestroy.Clear();
				foreach (var o in list) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				go.transform.par?.children.Remove(go.transform);
				DestroyTree(go);
				objects.RemoveAll(g => g.destroyed);
			}
			else if (o is Component c)
			{
				EndComponent(c);
				c.go?.comps.Remove(c);
			}
			else o.destroyed = true;
		}

		static void EndComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.running) { mb.running = false; Message(mb, "OnDisable"); }
				if (mb.awoken) Message(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var c in go.comps.ToArray()) EndComponent(c);
			go.destroyed = true;
			foreach (var ch in go.transform.children.ToArray()) DestroyTree(ch.gameObject);
		}

		internal static void DestroySceneObjects()
		{
			foreach (var g in objects.ToArray())
				if (!g.destroyed && !g.isAsset && g.transform.par == null && !g.ddol) DestroyTree(g);
			objects.RemoveAll(g => g.destroyed);
		}

		// ---- find ----
		internal static Object[] Find(Type type, bool all)
		{
			var l = new List<Object>();
			foreach (var g in objects)
			{
				if (g.destroyed || (!all && !g.Live)) continue;
				if (type.IsInstanceOfType(g)) l.Add(g);
				foreach (var c in g.comps) if (type.IsInstanceOfType(c)) l.Add(c);
			}
			if (all) foreach (var o in Resources.Assets()) if (type.IsInstanceOfType(o) && !l.Contains(o)) l.Add(o);
			var a = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), l.Count);
			for (int i = 0; i < l.Count; i++) a.SetValue(l[i], i);
			return (Object[])a;
		}

		// ---- invoke ----
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			var m = Method(mb.GetType(), name, 0);
			if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
			invokes.Add(new Inv { mb = mb, name = name, m = m, due = Time.t + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			foreach (var i in invokes) if (i.mb == (object)mb && (name == null || i.name == name)) i.dead = true;
			invokes.RemoveAll(i => i.dead);
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				while (!i.dead && i.due <= Time.t + 1e-6)
				{
					if (i.mb.destroyed) { i.dead = true; break; }
					if (i.rate > 0) i.due += i.rate; else i.dead = true;
					Call(i.mb, i.m, null);
				}
			}
			invokes.RemoveAll(i => i.dead);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.destroyed || mb.go == null || !mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, string name, bool hasArg, object arg)
		{
			var m = (hasArg ? Method(mb.GetType(), name, 1) : null) ?? Method(mb.GetType(), name, 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			var e = Call(mb, m, m.GetParameters().Length == 1 ? new[] { arg } : null) as IEnumerator;
			return StartCoroutine(mb, e);
		}

		static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (var co in coroutines) if (co.owner == (object)mb) co.done = true;
		}

		static void Step(Coroutine co)
		{
			co.stepFrame = frame;
			co.wait = null;
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; return; }
				var e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { LogException(ex); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				var y = e.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.wait = y;
				if (y is WaitForSeconds w) co.until = Time.t + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			switch (co.wait)
			{
				case WaitForSeconds _: return Time.t + 1e-6 >= co.until;
				case WWW w: return w.isDone;
				case AsyncOperation op: return op.isDone;
				case Coroutine c: return c.done;
				// Any other yielded value, including null, resumes on the next frame's coroutine
				// pass after Update; Unity resumes WaitForFixedUpdate after the physics step and
				// WaitForEndOfFrame at the end of the frame instead.
				default: return true;
			}
		}

		static void RunCoroutines()
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done) continue;
				var mb = co.owner;
				if (mb.destroyed || mb.go == null || !mb.go.activeInHierarchy) { co.done = true; continue; }
				if (co.stepFrame != frame && Ready(co)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- instantiate ----
		internal static Object Instantiate(Object original, bool placed, Vector3 pos, Quaternion rot, Transform parent)
		{
			if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// A plain Object that is neither a GameObject, a Component nor a Material gets a
				// shallow member copy, so its lists and arrays stay shared with the original;
				// Unity instead copies serialized fields into a new object.
				var copy = original is Material mat ? new Material(mat) : (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(src, map);
			foreach (var kv in map)
				if (kv.Key is Component c && !(c is Transform)) Serializer.CopyFields(c, (Component)kv.Value, map);
			root.name = src.name + "(Clone)";
			var rt = root.transform;
			if (parent != null) rt.SetParent(parent, false, false);
			if (placed) { rt.position = pos; rt.rotation = rot; }
			else if (parent == null) { rt.localPosition = src.transform.position; rt.localRotation = src.transform.rotation; }
			SyncTree(root);
			return original is Component oc ? map[oc] : root;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, isStatic = src.isStatic };
			g.selfActive = src.selfActive;
			map[src] = g; map[src.transform] = g.transform;
			var st = src.transform; var gt = g.transform;
			gt.localPosition = st.localPosition; gt.localRotation = st.localRotation; gt.localScale = st.localScale;
			foreach (var c in src.comps)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g; g.comps.Add(n); map[c] = n;
			}
			foreach (var ch in st.children)
			{
				var cg = CloneTree(ch.gameObject, map);
				cg.transform.par = gt; gt.children.Add(cg.transform);
			}
			return g;
		}

		// ---- the frame ----
		static List<MonoBehaviour> Running(string msg, bool started)
		{
			var l = new List<MonoBehaviour>();
			foreach (var g in objects)
			{
				if (!g.Live) continue;
				foreach (var c in g.comps)
					if (c is MonoBehaviour mb && mb.running && mb.started == started && Method(mb.GetType(), msg, 0) != null) l.Add(mb);
			}
			return l;
		}

		static void Pass(string msg)
		{
			foreach (var mb in Running(msg, true))
				if (mb.running && !mb.destroyed && mb.go.Live) Message(mb, msg);
		}

		// A message with its argument to every enabled script on an active object (OnApplicationPause).
		internal static void SendToAll(string msg, object arg)
		{
			var l = new List<MonoBehaviour>();
			foreach (var g in objects)
				if (g.Live) foreach (var c in g.comps) if (c is MonoBehaviour mb && mb.running) l.Add(mb);
			foreach (var mb in l)
				if (mb.running && !mb.destroyed && mb.go.Live) Message(mb, msg, arg, true);
		}

		internal static void Frame()
		{
			frame++;
			// Every frame here advances by the fixed EngineHost.FrameTime of unscaled time, unlike
			// Unity, where Time.unscaledDeltaTime is the real time measured since the last frame.
			Time.unscaled = EngineHost.FrameTime;
			double dt = EngineHost.FrameTime * (double)Time.scale;
			Time.t += dt; Time.dt = (float)dt;
			Input.BeginFrame();

			var fresh = new List<MonoBehaviour>();
			foreach (var g in objects)
				if (g.Live) foreach (var c in g.comps) if (c is MonoBehaviour mb && mb.running && !mb.started) fresh.Add(mb);
			foreach (var mb in fresh)
				if (mb.running && !mb.started && !mb.destroyed && mb.go.Live) { mb.started = true; Message(mb, "Start"); }

			Time.fixedAcc += dt;
			// The fixed step here is the frame time itself, so at time scale 1 exactly one
			// FixedUpdate runs per frame; Unity steps by Time.fixedDeltaTime instead, which can
			// give zero or several FixedUpdate calls in a frame.
			while (Time.fixedAcc >= EngineHost.FrameTime - 1e-9)
			{
				Time.fixedAcc -= EngineHost.FrameTime;
				Time.dt = EngineHost.FrameTime;
				Pass("FixedUpdate");
				EngineHost.StayContacts();
			}
			Time.dt = (float)dt;

			Pass("Update");
			RunInvokes();
			RunCoroutines();
			Pass("LateUpdate");
			GUILayout.BeginPass();
			Pass("OnGUI");
			GUILayout.EndPass();
			FlushDestroys();
			Application.RunPendingLoad();
		}
	}

	internal static class Serializer
	{
		internal static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).en = b.en;
			CopyObjectFields(src, dst, src.GetType(), map, 0);
		}

		static bool IsBase(Type t) => t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
		static bool IsStub(Type t) => t.Assembly == typeof(Object).Assembly;

		static void CopyObjectFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (var t = type; t != null && !IsBase(t); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					if (!IsStub(t) && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!Serializable(f.FieldType)) continue;
					f.SetValue(dst, Copy(f.GetValue(src), map, depth));
				}
		}

		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		static bool Custom(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !t.IsAbstract
			&& !t.IsPrimitive && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");

		internal static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) { var e = t.GetElementType(); return t.GetArrayRank() == 1 && !e.IsArray && !IsList(e) && Serializable(e); }
			if (IsList(t)) { var e = t.GetGenericArguments()[0]; return !e.IsArray && !IsList(e) && Serializable(e); }
			if (t.IsValueType && IsStub(t) && t.Namespace == "UnityEngine") return true;
			return Custom(t) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object Copy(object v, Dictionary<Object, Object> map, int depth)
		{
			// A null list, array or serializable-class field stays null in the clone, unlike
			// Unity, whose serialized copy gives such a field an empty instance.
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
			var t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && IsStub(t))) return v;
			if (v is Array a)
			{
				var n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i), map, depth), i);
				return n;
			}
			if (v is IList l && IsList(t))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (var e in l) n.Add(Copy(e, map, depth));
				return n;
			}
			// Nested serializable classes are cut off below depth 7 here, while Unity's
			// serialization depth limit is 10.
			if (depth >= 7) return t.IsValueType ? Activator.CreateInstance(t) : null;
			object copy;
			try { copy = Activator.CreateInstance(t, true); }
			catch { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
			CopyObjectFields(v, copy, t, map, depth + 1);
			return copy;
		}
	}
}

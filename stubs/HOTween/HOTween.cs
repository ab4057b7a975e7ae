// Stand-in for HOTween (Holoville's tween library): HOTween.Init/To with TweenParms. A tween moves the named
// properties or fields of its target (Vector3; other types jump at the end) linearly
// with the player loop, after its delay and for its loops, then calls OnComplete; a tween whose target was destroyed is
// killed without it. Not HOTween's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween
{
	using Holoville.HOTween.Core;

	public enum EaseType { Linear }

	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal float delay;
		internal int loops = 1;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string propName, object endValue) { props.Add(new KeyValuePair<string, object>(propName, endValue)); return this; }
		public TweenParms Ease(EaseType easeType) { return this; }   // every tween is linear
		public TweenParms Delay(float delay) { this.delay = delay; return this; }
		public TweenParms Loops(int loops) { this.loops = loops; return this; }   // -1: forever
		public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
	}

	public static class HOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static HOTweenDriver driver;

		public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager)
		{
			Ensure();
		}

		public static void To(object target, float duration, TweenParms parms)
		{
			Ensure();
			tweens.Add(new Tween(target, duration, parms));
		}

		static void Ensure()
		{
			if (driver != null)
				return;
			GameObject go = new GameObject("~HOTween");
			UnityEngine.Object.DontDestroyOnLoad(go);
			driver = go.AddComponent<HOTweenDriver>();
		}

		internal static void Advance(float dt)
		{
			foreach (Tween t in tweens.ToArray())
				if (t.TargetGone)
					tweens.Remove(t);   // HOTween kills a tween whose target was destroyed, without OnComplete
				else if (t.Step(dt))
				{
					tweens.Remove(t);
					if (t.parms.onComplete != null)
						t.parms.onComplete();
				}
		}
	}

	internal class Tween
	{
		readonly object target;
		readonly float duration;
		internal readonly TweenParms parms;
		MemberInfo[] members;
		object[] from;
		float time;
		int loop;

		internal Tween(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
			time = -parms.delay;
		}

		internal bool TargetGone
		{
			get { UnityEngine.Object uo = target as UnityEngine.Object; return target == null || (uo is object && uo == null); }
		}

		// One frame; true when the last loop has ended.
		internal bool Step(float dt)
		{
			time += dt;
			if (time < 0f)
				return false;
			if (members == null)
				Begin();
			while (duration > 0f && time >= duration && (parms.loops < 0 || loop + 1 < parms.loops))
			{
				time -= duration;
				loop++;
			}
			float f = duration > 0f ? Mathf.Clamp(time / duration, 0f, 1f) : 1f;
			for (int i = 0; i < members.Length; i++)
				if (members[i] != null)
					Set(members[i], Lerp(from[i], parms.props[i].Value, f));
			return f >= 1f;
		}

		// The start values, taken when the delay is over.
		void Begin()
		{
			members = new MemberInfo[parms.props.Count];
			from = new object[members.Length];
			Type type = target.GetType();
			for (int i = 0; i < members.Length; i++)
			{
				string name = parms.props[i].Key;
				members[i] = (MemberInfo)type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public) ?? type.GetField(name, BindingFlags.Instance | BindingFlags.Public);
				if (members[i] == null)
					Debug.LogWarning("HOTween: " + type.Name + " has no property " + name);
				else
					from[i] = members[i] is PropertyInfo ? ((PropertyInfo)members[i]).GetValue(target) : ((FieldInfo)members[i]).GetValue(target);
			}
		}

		void Set(MemberInfo m, object v)
		{
			if (m is PropertyInfo)
				((PropertyInfo)m).SetValue(target, v);
			else
				((FieldInfo)m).SetValue(target, v);
		}

		static object Lerp(object a, object b, float f)
		{
			if (f >= 1f)
				return b;
			if (a is Vector3 && b is Vector3)
				return Vector3.Lerp((Vector3)a, (Vector3)b, f);
			return a;
		}
	}

	internal class HOTweenDriver : MonoBehaviour
	{
		void Update() { HOTween.Advance(Time.deltaTime); }
	}
}

// Stand-in for GoKit (Prime31's tween library): Go, GoTween, GoTweenConfig and the position, rotation and scale
// properties of a Transform. Tweens advance with the player loop (linear, Time.deltaTime) and end exactly at their
// target. Not GoKit's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoEase
{
	// Only so that `using GoEase;` compiles; the easings are not used.
	internal static class GoEaseNamespace { }
}

public enum GoLoopType { RestartFromBeginning }

public abstract class AbstractGoTween { }

public class GoTween : AbstractGoTween
{
	internal readonly Transform target;
	internal readonly float duration;
	internal readonly GoTweenConfig config;
	internal float elapsed;
	bool started;

	public GoTween(Transform target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
	}

	// One frame; true when the tween has reached its end.
	internal bool Step(float dt)
	{
		if (!started)
		{
			started = true;   // the start values are taken on the first frame
			foreach (GoProperty p in config.properties)
				p.Begin(target);
		}
		elapsed += dt;
		float f = duration > 0f ? Mathf.Clamp(elapsed / duration, 0f, 1f) : 1f;
		foreach (GoProperty p in config.properties)
			p.Apply(target, f);
		return f >= 1f;
	}
}

public class GoTweenConfig
{
	public GoLoopType loopType = GoLoopType.RestartFromBeginning;   // kept; a tween runs once
	internal readonly List<GoProperty> properties = new List<GoProperty>();
	internal Action<AbstractGoTween> completed;

	public GoTweenConfig addTweenProperty(PositionTweenProperty p) { properties.Add(p.prop); return this; }
	public GoTweenConfig addTweenProperty(RotationTweenProperty p) { properties.Add(p.prop); return this; }
	public GoTweenConfig addTweenProperty(ScaleTweenProperty p) { properties.Add(p.prop); return this; }

	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete) { completed = onComplete; return this; }
}

public class PositionTweenProperty
{
	internal readonly GoProperty prop;
	public PositionTweenProperty(Vector3 endValue, bool isRelative = false, bool useLocalPosition = false)
	{
		prop = new GoProperty(useLocalPosition ? GoProperty.Kind.LocalPosition : GoProperty.Kind.Position, endValue, isRelative);
	}
}

public class RotationTweenProperty
{
	internal readonly GoProperty prop;
	public RotationTweenProperty(Vector3 endValue, bool isRelative = false, bool useLocalEulers = false)
	{
		prop = new GoProperty(useLocalEulers ? GoProperty.Kind.LocalEulers : GoProperty.Kind.Eulers, endValue, isRelative);
	}
}

public class ScaleTweenProperty
{
	internal readonly GoProperty prop;
	public ScaleTweenProperty(Vector3 endValue, bool isRelative = false)
	{
		prop = new GoProperty(GoProperty.Kind.LocalScale, endValue, isRelative);
	}
}

// A Vector3 of a Transform moved linearly from its value at the start to the end value (or start + end value).
internal class GoProperty
{
	internal enum Kind { Position, LocalPosition, Eulers, LocalEulers, LocalScale }

	readonly Kind kind;
	readonly Vector3 end;
	readonly bool relative;
	Vector3 from, to;

	internal GoProperty(Kind kind, Vector3 end, bool relative)
	{
		this.kind = kind;
		this.end = end;
		this.relative = relative;
	}

	internal void Begin(Transform t)
	{
		from = kind == Kind.Position ? t.position : kind == Kind.LocalPosition ? t.localPosition
			: kind == Kind.Eulers ? t.eulerAngles : kind == Kind.LocalEulers ? t.localEulerAngles : t.localScale;
		to = relative ? from + end : end;
	}

	internal void Apply(Transform t, float f)
	{
		Vector3 v = f >= 1f ? to : Vector3.Lerp(from, to, f);
		switch (kind)
		{
			case Kind.Position: t.position = v; break;
			case Kind.LocalPosition: t.localPosition = v; break;
			case Kind.Eulers: t.eulerAngles = v; break;
			case Kind.LocalEulers: t.localRotation = Quaternion.Euler(v); break;
			default: t.localScale = v; break;
		}
	}
}

public static class Go
{
	static readonly List<GoTween> tweens = new List<GoTween>();
	static GoDriver driver;

	public static void addTween(AbstractGoTween abstractTween)
	{
		GoTween tween = abstractTween as GoTween;
		if (tween == null || tweens.Contains(tween))
			return;
		if (driver == null)
		{
			GameObject go = new GameObject("~GoKit");
			UnityEngine.Object.DontDestroyOnLoad(go);
			driver = go.AddComponent<GoDriver>();
		}
		tweens.Add(tween);
	}

	public static void removeTween(AbstractGoTween tween)
	{
		tweens.Remove(tween as GoTween);
	}

	// Each frame: every tween steps; a finished one leaves the list, then its onComplete runs. A tween whose
	// Transform was destroyed is dropped.
	internal static void Advance(float dt)
	{
		foreach (GoTween t in tweens.ToArray())
		{
			if (!tweens.Contains(t))
				continue;
			if (t.target == null)
			{
				tweens.Remove(t);
				continue;
			}
			if (t.Step(dt))
			{
				tweens.Remove(t);
				if (t.config.completed != null)
					t.config.completed(t);
			}
		}
	}
}

internal class GoDriver : MonoBehaviour
{
	void Update() { Go.Advance(Time.deltaTime); }
}

// Stand-in for NGUI (Tasharen's UI library): UITweener and the scale, position and alpha tweens. While enabled, a
// tween moves its value from `from` to `to` over `duration` with the player loop, then runs onFinished and
// disables itself. Not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;

	public void Play() { enabled = true; }

	// Back to the start value; a later Play runs the whole tween again.
	public void ResetToBeginning()
	{
		factor = 0f;
		Sample(0f);
	}

	protected void Update()
	{
		factor = duration > 0f ? Mathf.Clamp(factor + Time.deltaTime / duration, 0f, 1f) : 1f;
		Sample(factor);
		if (factor >= 1f)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float f);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

// Tweens the alpha of the UIWidget, else the UIPanel, on its object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float f)
	{
		float a = Mathf.Lerp(from, to, f);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.alpha = a;
		else
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p != null)
				p.alpha = a;
		}
	}
}

// Stand-in for NGUI (Tasharen's UI library): widgets, panel, anchor, popup list, slider, buttons and NGUITools,
// holding what the game's scripts set and giving it back; nothing is drawn. Not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.white;
	public FontStyle fontStyle = FontStyle.Normal;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UI2DSprite : UIWidget { }

public class UITexture : UIWidget
{
	Texture texture;
	Material mat;

	public Texture mainTexture
	{
		get { return texture != null ? texture : mat != null ? mat.mainTexture : null; }
		set { texture = value; }
	}

	// Made on first use when the scene gave none, so scripts can set its texture.
	public Material material
	{
		get { if (mat == null) mat = new Material((Shader)null); return mat; }
		set { mat = value; }
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector2 clipOffset;

	// An unclipped panel spans the screen.
	public float width { get { return Screen.width; } }
	public float height { get { return Screen.height; } }

	public void Refresh() { }
}

// Keeps the widget's or panel's alpha on this object at its own alpha value while enabled.
public class AnimatedAlpha : MonoBehaviour
{
	public float alpha = 1f;

	void LateUpdate()
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.alpha = alpha;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null)
			p.alpha = alpha;
	}
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Side side = Side.Center;
	public Vector2 relativeOffset = Vector2.zero;
	public Rect mRect = new Rect(0f, 0f, Screen.width, Screen.height);
}

public class UIAtlas : MonoBehaviour { }

public class UILocalize : MonoBehaviour { }

public class UIPopupList : MonoBehaviour
{
	public string value = "";
}

public class UISlider : MonoBehaviour
{
	public float value = 1f;
}

public class UIScrollBar : UISlider { }

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public Color defaultColor = Color.white;
	State state = State.Normal;

	public virtual void SetState(State state, bool instant)
	{
		this.state = state;
		UpdateColor(instant);
	}

	// Shows the state on the widget of this object: the default color, or gray when disabled.
	public void UpdateColor(bool instant)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.color = state == State.Disabled ? Color.gray : defaultColor;
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public static class NGUITools
{
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			T c = t.GetComponent<T>();
			if (c != null)
				return c;
		}
		return null;
	}

	// The camera of a UICamera object on that layer, else UICamera.mainCamera.
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (Object o in Object.FindObjectsOfType(typeof(UICamera)))
		{
			UICamera uc = (UICamera)o;
			Camera cam = uc.GetComponent<Camera>();
			if (cam != null && uc.gameObject.layer == layer)
				return cam;
		}
		return UICamera.mainCamera;
	}
}

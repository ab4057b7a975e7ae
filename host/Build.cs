// Host: small helpers that build scene objects tersely (what a Unity scene file holds). Used by the scene and prefab builders.
using System;
using UnityEngine;

public static class Build
{
	// A GameObject named so, under parent (null: scene root), optionally inactive, tagged, placed (local position).
	public static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}
	public static GameObject Obj(string name, GameObject parent, bool active = true, string tag = null)
	{
		return Obj(name, parent != null ? parent.transform : null, active, tag);
	}
	// A new object named so with component T on it.
	public static T Add<T>(string name, Transform parent = null, bool active = true, string tag = null) where T : Component
	{
		return Obj(name, parent, active, tag).AddComponent<T>();
	}
	public static T Add<T>(string name, GameObject parent, bool active = true, string tag = null) where T : Component
	{
		return Obj(name, parent, active, tag).AddComponent<T>();
	}
	// Component T on an existing object.
	public static T With<T>(this GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}
	public static GameObject At(this GameObject go, float x, float y, float z = 0f)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	// An NGUI button: UIButton + BoxCollider, onClick runs the action (null: none; the scripts or UIButtonMessage-like code wire it).
	public static GameObject Button(string name, Transform parent, Action onClick = null, bool active = true)
	{
		var go = Obj(name, parent, active);
		go.AddComponent<BoxCollider>();
		var b = go.AddComponent<UIButton>();
		if (onClick != null) EventDelegate.Add(b.onClick, () => onClick());
		return go;
	}
	public static GameObject Button(string name, GameObject parent, Action onClick = null, bool active = true)
	{
		return Button(name, parent != null ? parent.transform : null, onClick, active);
	}
	// A button whose click calls the action with the button itself (MainMenuController.ButtonClicked style).
	public static GameObject Button(string name, GameObject parent, Action<GameObject> onClick, bool active = true)
	{
		GameObject go = null;
		go = Button(name, parent, () => onClick(go), active);
		return go;
	}
	public static UILabel Label(string name, GameObject parent, string text = "", bool active = true)
	{
		var l = Obj(name, parent, active).AddComponent<UILabel>();
		l.text = text;
		return l;
	}
	public static UISprite Sprite(string name, GameObject parent, string sprite = null, bool active = true)
	{
		var s = Obj(name, parent, active).AddComponent<UISprite>();
		if (sprite != null) s.spriteName = sprite;
		return s;
	}
	// A slider (UISlider or UIScrollBar); "send <name> ValueHook Set <v>" moves it and runs onChange (NGUI's onChange list).
	public static T Slider<T>(string name, GameObject parent, float value, Action<T> onChange = null) where T : UISlider
	{
		var s = Obj(name, parent).AddComponent<T>();
		s.value = value;
		s.gameObject.AddComponent<ValueHook>().onSet = v => { s.value = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); onChange?.Invoke(s); };
		return s;
	}
	public static UISlider Slider(string name, GameObject parent, float value = 1f, Action<UISlider> onChange = null) => Slider<UISlider>(name, parent, value, onChange);
	// A popup list; "send <name> ValueHook Set <option>" picks the option and runs onChange.
	public static UIPopupList Popup(string name, GameObject parent, string value, Action<UIPopupList> onChange = null)
	{
		var p = Obj(name, parent).AddComponent<UIPopupList>();
		p.value = value;
		p.gameObject.AddComponent<ValueHook>().onSet = v => { p.value = v; onChange?.Invoke(p); };
		return p;
	}
	// An on-screen touch control: BoxCollider2D of that size at world position (x, y) (Physics2D.Raycast finds it; "press <name>" touches it).
	public static GameObject Touch(string name, GameObject parent, float x, float y, float w = 100f, float h = 100f)
	{
		var go = Obj(name, parent).At(x, y);
		go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}
	// Children under a named path of an object ("a/b"), or null.
	public static GameObject Child(this GameObject go, string path)
	{
		var t = go.transform;
		foreach (var n in path.Split('/'))
		{
			Transform found = null;
			for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).name == n) { found = t.GetChild(i); break; }
			if (found == null) return null;
			t = found;
		}
		return t.gameObject;
	}
}

// Host: what a widget's NGUI onChange list did in the scene; the shell's "send <object> ValueHook Set <value>" uses it.
public class ValueHook : MonoBehaviour
{
	public Action<string> onSet;
	public void Set(string value) { onSet?.Invoke(value); }
}

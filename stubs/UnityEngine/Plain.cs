// Stand-in for the Unity engine (UnityEngine): Debug, rendering, audio, camera, physics, GUI, quality, social and other plain holders. Not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Debug
	{
		static string Text(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Console.Out.WriteLine(Text(message));
		public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + Text(message));
		public static void LogError(object message) => Console.Out.WriteLine("Error: " + Text(message));
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ShadowQuality { Disable, HardOnly, All }

	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
		public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
		public static int vSyncCount { get; set; } = 1;
	}

	public class Texture : Object
	{
		internal int w = 2, h = 2;
		public int width => w;
		public int height => h;
	}

	public class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) { w = width; h = height; }
		// Reads the size of a PNG or JPEG; the pixels are not kept.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				w = BE(data, 16); h = BE(data, 20); return true;
			}
			if (data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 9 < data.Length;)
				{
					if (data[i] != 0xFF) { i++; continue; }
					int mk = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
					if (mk >= 0xC0 && mk <= 0xCF && mk != 0xC4 && mk != 0xC8 && mk != 0xCC)
					{
						h = (data[i + 5] << 8) | data[i + 6]; w = (data[i + 7] << 8) | data[i + 8]; return true;
					}
					i += 2 + (mk == 0xD8 || mk == 0x01 || (mk >= 0xD0 && mk <= 0xD7) ? 0 : len);
				}
			}
			return false;
		}
		static int BE(byte[] d, int i) => (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class LightProbes : Object { }

	public class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader here; Unity returns null for a shader it can't find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		internal Shader shader;
		internal Material() { }
		public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
		public Material(Material source)
		{
			shader = source.shader; name = source.name;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
			foreach (var kv in source.textures) textures[kv.Key] = kv.Value;
		}
		public Color color { get => colors.TryGetValue("_Color", out var c) ? c : Color.white; set => colors["_Color"] = value; }
		public Texture mainTexture { get => textures.TryGetValue("_MainTex", out var t) ? t : null; set => textures["_MainTex"] = value; }
		public void SetColor(string name, Color color) => colors[name] = color;
		public void SetTexture(string name, Texture value) => textures[name] = value;
	}

	public class Renderer : Component
	{
		Material mat;
		Material[] mats;
		public bool enabled { get; set; } = true;
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
		public bool receiveShadows { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public Material material
		{
			// The shared first material itself is returned here. Unity's material getter copies
			// the shared material on first use, so changes don't reach other renderers.
			get { if (mat == null) { mat = mats != null && mats.Length > 0 && mats[0] != null ? mats[0] : new Material((Shader)null) { name = "Default-Material" }; } return mat; }
			set { mat = value; if (mats != null && mats.Length > 0) mats[0] = value; }
		}
		public Material[] materials
		{
			get { if (mats == null) mats = new[] { material }; return (Material[])mats.Clone(); }
			set { mats = value == null ? null : (Material[])value.Clone(); mat = mats != null && mats.Length > 0 ? mats[0] : null; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
	}
	public class LineRenderer : Renderer
	{
		internal readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public float startWidth { get; set; } = 1;
		public float endWidth { get; set; } = 1;
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1;
	}
	public class LensFlare : Behaviour
	{
		public float brightness { get; set; } = 1;
		public Color color { get; set; } = Color.white;
	}
	public class Animator : Behaviour
	{
		internal string state;
		public float speed { get; set; } = 1;
		public void Play(string stateName) => state = stateName;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float minDistance { get; set; } = 1;
		public float volume { get; set; } = 1;
		/// <summary>
		/// isPlaying stays true until Stop, with or without a clip; in Unity it turns false when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (var g in World.objects)
				{
					if (!g.Live) continue;
					var c = g.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (g.tag == "MainCamera") return c;
					// This falls back to the first live, enabled camera of any tag; Unity's
					// Camera.main is null when no enabled camera is tagged MainCamera.
					first ??= c;
				}
				return first;
			}
		}
		public int pixelHeight => Screen.height;
		/// <summary>
		/// Both conversions return the point unchanged, and the ray starts at the screen point
		/// itself; Unity projects these through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
		public Vector3 WorldToScreenPoint(Vector3 position) => position;
		public Ray ScreenPointToRay(Vector3 position) => new Ray(position, transform.forward);
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public Vector2 offset { get; set; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}
	public class Collision
	{
		public Collider collider { get; internal set; }
		// As in Unity: the object we hit is the other collider's rigidbody, if it has one, else the collider.
		public Transform transform { get { for (var t = collider?.transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() != null) return t; return collider?.transform; } }
		public GameObject gameObject => transform?.gameObject;
		public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// This only logs the call; Unity pushes the body.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
			=> Debug.Log("AddExplosionForce " + name + " " + explosionForce.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}
	// Holds connectedBody to this object: each frame, after the scripts' updates, the body moves as far as this object moved (no
	// physics, no rotation).
	public class FixedJoint : MonoBehaviour
	{
		Rigidbody body;
		Vector3 last;
		public Rigidbody connectedBody { get => body; set { body = value; last = transform.position; } }
		void LateUpdate()
		{
			if (body != null) body.transform.position += transform.position - last;
			last = transform.position;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}
	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics
	{
		/// <summary>
		/// This always misses here; Unity hits colliders along the ray.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default; return false; }
	}
	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (var g in World.objects)
			{
				if (!g.Live) continue;
				foreach (var c in g.comps)
				{
					if (!(c is BoxCollider2D b) || !b.enabled) continue;
					var s = Vector3.Mul(b.transform.lossyScale, b.size);
					Vector2 ctr = (Vector2)b.transform.position + b.offset;
					// A hit here only means the origin lies inside an enabled box, ignoring the
					// direction, the distance and the box's rotation; Unity casts along the
					// direction.
					if (Math.Abs(origin.x - ctr.x) <= Math.Abs(s.x) / 2 && Math.Abs(origin.y - ctr.y) <= Math.Abs(s.y) / 2)
						return new RaycastHit2D { collider = b };
				}
			}
			return default;
		}
	}

	public class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
		public Texture2D lightmapDir { get; set; }
	}
	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightProbes lightProbes { get; set; }
	}
	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}
	public sealed class GUILayoutOption { internal GUILayoutOption() { } }
	public static class GUILayout
	{
		internal static readonly List<string> clicks = new List<string>();
		static readonly List<string> active = new List<string>();
		internal static void BeginPass() { active.AddRange(clicks); clicks.Clear(); }
		internal static void EndPass() => active.Clear();
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
		public static bool Button(string text, params GUILayoutOption[] options) => active.Remove(text);
	}

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string id => Environment.GetEnvironmentVariable("GAME_PLAYER_ID") ?? "local-player";
			public string userName => Environment.GetEnvironmentVariable("GAME_PLAYER_NAME") ?? "Player";
			public Texture2D image { get; } = new Texture2D(1, 1) { name = "avatar" };
		}
		static readonly ILocalUser user = new LocalUser();
		public static ILocalUser localUser => user;
	}

	public class AndroidJavaObject : IDisposable
	{
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { }
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		Texture2D image { get; }
	}
}

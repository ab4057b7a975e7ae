// Stand-in for the Unity engine (UnityEngine): Transform hierarchy with world/local position, rotation and scale. Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lpos, lscale = Vector3.one;
		Quaternion lrot = Quaternion.identity;

		public Vector3 localPosition { get => lpos; set => lpos = value; }
		public Quaternion localRotation { get => lrot; set => lrot = value.Normalized(); }
		public Vector3 localScale { get => lscale; set => lscale = value; }
		public Vector3 localEulerAngles { get => lrot.eulerAngles; set => lrot = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => par == null ? lpos : par.TransformPoint(lpos);
			set => lpos = par == null ? value : par.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => par == null ? lrot : par.rotation * lrot;
			set => lrot = (par == null ? value : Quaternion.Inverse(par.rotation) * value).Normalized();
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>
		/// Internal in this stub, while Unity exposes lossyScale publicly.
		/// </summary>
		internal Vector3 lossyScale => par == null ? lscale : Vector3.Mul(par.lossyScale, lscale);

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Transform parent
		{
			get => par;
			set => SetParent(value, true);
		}
		/// <summary>
		/// Internal in this stub, while Unity's root is public.
		/// </summary>
		internal Transform root { get { var t = this; while (t.par != null) t = t.par; return t; } }

		/// <summary>
		/// Internal in this stub, while Unity's SetParent is public.
		/// </summary>
		internal void SetParent(Transform p, bool keepWorld, bool sync = true)
		{
			if (p == par) return;
			for (var t = p; t != null; t = t.par) if (t == this) return;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			par?.children.Remove(this);
			par = p;
			p?.children.Add(this);
			if (keepWorld)
			{
				position = wp; rotation = wr;
				var ps = p == null ? Vector3.one : p.lossyScale;
				lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (sync) World.SyncTree(go);
		}
		static float Div(float a, float b) => b == 0 ? a : a / b;

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = lrot * Vector3.Mul(lscale, p) + lpos;
			return par == null ? v : par.TransformPoint(v);
		}
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
		/// <summary>
		/// Internal in this stub, while Unity's InverseTransformPoint is public.
		/// </summary>
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (par != null) p = par.InverseTransformPoint(p);
			var v = Quaternion.Inverse(lrot) * (p - lpos);
			return new Vector3(Div(v.x, lscale.x), Div(v.y, lscale.y), Div(v.z, lscale.z));
		}

		public void Rotate(Vector3 eulers) => localRotation = lrot * Quaternion.Euler(eulers);
		public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
		public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			var d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}

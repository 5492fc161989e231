// Stand-in for the Unity engine (not Unity's code): plain physics on world axis-aligned boxes —
// trigger enter/exit, a character controller that stands on floors, sphere and line casts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags { None = 0, CollidedBelow = 4 }

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class Collider : Component
	{
		internal bool m_Enabled = true;
		public bool isTrigger;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		/// <summary>The world axis-aligned box this collider fills.</summary>
		internal virtual void GetBounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }

		internal static void BoxBounds(Transform t, Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + new Vector3((i & 1) == 0 ? -size.x : size.x, (i & 2) == 0 ? -size.y : size.y, (i & 4) == 0 ? -size.z : size.z) * 0.5f;
				Vector3 w = t.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void GetBounds(out Vector3 min, out Vector3 max) { BoxBounds(transform, center, size, out min, out max); }
	}

	/// <summary>Treated as a box of the given size.</summary>
	public class MeshCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void GetBounds(out Vector3 min, out Vector3 max) { BoxBounds(transform, center, size, out min, out max); }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center;
			Vector3 half = new Vector3(radius, height * 0.5f, radius);
			min = c - half;
			max = c + half;
		}

		/// <summary>Moves, then stands on a solid box it has sunk into from above.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 min, max;
			GetBounds(out min, out max);
			float bottomBefore = min.y;
			transform.position = transform.position + motion;
			GetBounds(out min, out max);
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider c in Physics.Colliders())
			{
				if (c == this || c.isTrigger || Physics.Ignored(gameObject.layer, c.gameObject.layer)) continue;
				Vector3 cmin, cmax;
				c.GetBounds(out cmin, out cmax);
				// Only landing is resolved: sideways and upward moves pass through solid boxes and
				// only CollidedBelow is ever set, unlike Unity's controller, which also stops at
				// walls and ceilings and reports hits on its sides and above.
				if (!Physics.Overlap(min, max, cmin, cmax) || bottomBefore < cmax.y - 0.05f) continue;
				transform.position = transform.position + new Vector3(0, cmax.y - min.y, 0);
				GetBounds(out min, out max);
				flags |= CollisionFlags.CollidedBelow;
			}
			return flags;
		}
	}

	public static class Physics
	{
		static readonly bool[,] s_Ignore = new bool[32, 32];
		static HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset()
		{
			Array.Clear(s_Ignore, 0, s_Ignore.Length);
			s_Touching.Clear();
		}

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			s_Ignore[layer1, layer2] = ignore;
			s_Ignore[layer2, layer1] = ignore;
		}
		internal static bool Ignored(int a, int b) { return s_Ignore[a, b]; }

		internal static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		/// <summary>Enabled colliders on running objects.</summary>
		internal static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.Objects())
			{
				if (!Engine.IsRunning(go)) continue;
				foreach (Component c in go.m_Components)
				{
					Collider col = c as Collider;
					if (col != null && col.m_Enabled && !col.m_Destroyed) list.Add(col);
				}
			}
			return list;
		}

		/// <summary>Sends OnTriggerEnter/OnTriggerExit to both objects of each pair, one a trigger, that starts or stops overlapping.</summary>
		internal static void Step()
		{
			// No OnTriggerStay is sent, unlike Unity, which keeps sending it while a trigger pair
			// stays overlapping.
			List<Collider> all = Colliders();
			int n = all.Count;
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			int[] order = new int[n];
			for (int i = 0; i < n; i++) { all[i].GetBounds(out mins[i], out maxs[i]); order[i] = i; }
			Array.Sort(order, (a, b) => mins[a].x.CompareTo(mins[b].x));
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int oi = 0; oi < n; oi++)
			{
				int i = order[oi];
				for (int oj = oi + 1; oj < n && mins[order[oj]].x < maxs[i].x; oj++)
				{
					int j = order[oj];
					Collider a = all[i], b = all[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.gameObject == b.gameObject || Ignored(a.gameObject.layer, b.gameObject.layer)) continue;
					if (!Overlap(mins[i], maxs[i], mins[j], maxs[j])) continue;
					KeyValuePair<Collider, Collider> pair = a.GetHashCode() < b.GetHashCode() ? new KeyValuePair<Collider, Collider>(a, b) : new KeyValuePair<Collider, Collider>(b, a);
					now.Add(pair);
					if (!s_Touching.Contains(pair)) entered.Add(pair);
				}
			}
			List<KeyValuePair<Collider, Collider>> exited = new List<KeyValuePair<Collider, Collider>>();
			foreach (KeyValuePair<Collider, Collider> pair in s_Touching)
			{
				if (!now.Contains(pair)) exited.Add(pair);
			}
			s_Touching = now;
			foreach (KeyValuePair<Collider, Collider> pair in entered) Notify(pair, "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> pair in exited) Notify(pair, "OnTriggerExit");
		}

		static void Notify(KeyValuePair<Collider, Collider> pair, string message)
		{
			Collider a = pair.Key, b = pair.Value;
			if (a == null || b == null || !a.m_Enabled || !b.m_Enabled || !Engine.IsRunning(a.gameObject) || !Engine.IsRunning(b.gameObject)) return;
			a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			if (b != null && a != null && Engine.IsRunning(b.gameObject)) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Hits along a ray of the boxes grown by radius, nearest first.</summary>
		static List<RaycastHit> Cast(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max;
				c.GetBounds(out min, out max);
				// Starting tmin at 0 counts a box that already contains the origin as a hit at
				// distance 0, unlike Unity's ray and sphere casts, which miss colliders they start
				// inside.
				float tmin = 0f, tmax = distance;
				bool hit = true;
				for (int k = 0; k < 3 && hit; k++)
				{
					// Growing the box by the radius on every axis also gives hits near its edges
					// and corners where Unity's true sphere would pass by.
					float o = origin[k], d = dir[k], lo = min[k] - radius, hi = max[k] + radius;
					if (Math.Abs(d) < 1e-6f) { hit = o >= lo && o <= hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					tmin = Math.Max(tmin, Math.Min(t1, t2));
					tmax = Math.Min(tmax, Math.Max(t1, t2));
					hit = tmin <= tmax;
				}
				if (!hit) continue;
				RaycastHit h = new RaycastHit();
				h.collider = c;
				h.distance = tmin;
				hits.Add(h);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			List<RaycastHit> hits = Cast(origin, radius, direction, distance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			return Cast(origin, radius, direction, distance, layerMask).ToArray();
		}

		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			return Cast(start, 0f, end - start, (end - start).magnitude, layerMask).Count > 0;
		}
	}
}

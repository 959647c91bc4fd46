// Stand-in for the engine's physics queries: colliders are axis-aligned boxes at their object's
// position (plus a centre) with a size the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			if (layerName == "Default") return 0;
			if (layerName == "Ignore Raycast") return 2;
			return -1;
		}
	}

	public static class Physics
	{
		const int IgnoreRaycastLayer = 2;

		// The nearest collider along the ray; "Ignore Raycast" objects are skipped.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Cast(ray, float.PositiveInfinity, true, out hitInfo);
		}

		// The nearest collider between the two points, on every layer.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Cast(new Ray(start, end - start), Vector3.Distance(start, end), false, out hitInfo);
		}

		// Every collider whose box is within radius of the position, on every layer.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders())
				if (c.bounds.SqrDistance(position) <= radius * radius) found.Add(c);
			return found.ToArray();
		}

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Player.all.ToArray())
				if (go.Live)
					foreach (Component c in go.components)
						if (c is Collider && !c.destroyed) list.Add((Collider)c);
			return list;
		}

		// A ray starting inside a box does not hit that box.
		static bool Cast(Ray ray, float maxDistance, bool skipIgnored, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				if (skipIgnored && c.gameObject.layer == IgnoreRaycastLayer) continue;
				Bounds b = c.bounds;
				float d;
				if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > best) continue;
				if (hitInfo.collider != null && d == best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c };
			}
			return hitInfo.collider != null;
		}
	}
}

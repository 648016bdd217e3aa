// Stand-in for the Unity engine (not Unity): colliders as axis-aligned boxes, ray and sphere queries.
// No physics is simulated: a Rigidbody only keeps its state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Collider.material is a plain field here, so reading it gives back the very object stored.
	/// Unity's Collider.material property instead hands back an instance copy of a shared material.
	/// </summary>
	public class PhysicMaterial : Object
	{
	}

	public class Collider : Component
	{
		public PhysicMaterial material;

		/// <summary>World bounds from the transform's position and lossy scale; rotation is ignored.</summary>
		internal virtual void Bounds(out Vector3 min, out Vector3 max)
		{
			Box(transform.position, transform.lossyScale, out min, out max);
		}
		internal static void Box(Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			Vector3 half = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
			min = center - half;
			max = center + half;
		}
		internal bool Touches(Collider other)
		{
			Vector3 aMin, aMax, bMin, bMax;
			Bounds(out aMin, out aMax);
			other.Bounds(out bMin, out bMax);
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Box(transform.position + Vector3.Scale(center, scale), Vector3.Scale(size, scale), out min, out max);
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		internal Collision(GameObject other) { gameObject = other; }
	}

	public static class LayerMask
	{
		static string[] layers;

		/// <summary>Layers by index, from the project's ProjectSettings/TagManager.asset; -1 for an unknown name.</summary>
		public static int NameToLayer(string layerName)
		{
			if (layers == null)
			{
				List<string> found = new List<string>();
				bool inLayers = false;
				foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset")))
				{
					if (inLayers && line.TrimStart().StartsWith("-"))
					{
						found.Add(line.Trim().Substring(1).Trim());
					}
					else
					{
						inLayers = line.Trim() == "layers:";
					}
				}
				layers = found.ToArray();
			}
			return layerName == "" ? -1 : Array.IndexOf(layers, layerName);
		}
	}

	public static class Physics
	{
		internal static List<Collider> Colliders(int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject g in Engine.Live())
			{
				Collider c = g.collider;
				if (c != null && (layerMask & 1 << g.layer) != 0)
				{
					found.Add(c);
				}
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, ~(1 << 2));
		}
		/// <summary>The nearest collider on a layer in the mask that the ray meets, from outside, within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (Collider c in Colliders(layerMask))
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(min, axis), hi = Get(max, axis);
					if (d == 0)
					{
						if (o < lo || o > hi)
						{
							exit = float.NegativeInfinity;
						}
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter >= 0 && enter <= nearest)
				{
					nearest = enter;
					// Only the collider is filled in on a hit. Unity's RaycastHit also carries
					// point, normal and distance; here they stay at their defaults.
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		/// <summary>Colliders whose bounds come within the radius of the point.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders(~0).FindAll(c =>
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				Vector3 nearest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
				return Vector3.Distance(nearest, position) <= radius;
			}).ToArray();
		}
	}
}

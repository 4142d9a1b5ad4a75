// Stand-in for Unity's vectors, rays, physics raycasts against box colliders, the camera and
// random numbers: only what the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public static readonly Vector3 one = new Vector3 (1, 1, 1);

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		// Approximate, as Unity's: closer than about 1e-5 counts as equal.
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Max (0, Math.Min (1, t));
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color red = new Color { r = 1, a = 1 };
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray, out hitInfo, float.PositiveInfinity);
		}

		// The nearest active box collider (an axis-aligned box at the object's position) that the
		// ray enters in front of its origin; a ray with no direction hits nothing.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			if (ray.direction == Vector3.zero)
				return false;
			foreach (GameObject g in Host.Objects ()) {
				BoxCollider box = g.GetComponent<BoxCollider> ();
				if (box == null || !box.enabled)
					continue;
				Vector3 c = g.transform.position + box.center, s = g.transform.localScale;
				Vector3 half = new Vector3 (box.size.x * s.x, box.size.y * s.y, box.size.z * s.z) * 0.5f;
				float enter = Enter (new[] { ray.origin.x, ray.origin.y, ray.origin.z }, new[] { ray.direction.x, ray.direction.y, ray.direction.z }, new[] { c.x - half.x, c.y - half.y, c.z - half.z }, new[] { c.x + half.x, c.y + half.y, c.z + half.z });
				if (enter >= 0 && enter < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = enter };
			}
			return hitInfo.collider != null;
		}

		// Where the ray enters the box, by the slabs of its three axes; -1 where it misses it or
		// starts inside it.
		static float Enter (float[] origin, float[] dir, float[] min, float[] max)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int a = 0; a < 3; a++) {
				if (dir [a] == 0) {
					if (origin [a] < min [a] || origin [a] > max [a])
						return -1;
					continue;
				}
				float t1 = (min [a] - origin [a]) / dir [a], t2 = (max [a] - origin [a]) / dir [a];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near >= 0 && near <= far ? near : -1;
		}
	}

	public static class Debug
	{
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	// Orthographic, looking straight down on the table: x to the right of the screen, z up it;
	// screen z is the distance below the camera.
	public class Camera : Behaviour
	{
		public float orthographicSize = 6;

		public static Camera main
		{
			get {
				foreach (GameObject g in Host.Objects ())
					if (g.GetComponent<Camera> () != null)
						return g.GetComponent<Camera> ();
				return null;
			}
		}

		float Scale { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) * Scale + Screen.width / 2f, (p.z - c.z) * Scale + Screen.height / 2f, c.y - p.y);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - Screen.width / 2f) / Scale + c.x, c.y - p.z, (p.y - Screen.height / 2f) / Scale + c.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (p.x, p.y, 0)), new Vector3 (0, -1, 0));
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}
}

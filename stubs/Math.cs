// Stand-in for the Unity engine's math types: vectors, rotations, boxes and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public override string ToString () { return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public override string ToString () { return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ", " + z.ToString ("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin (half);
			return new Quaternion (n.x * s, n.y * s, n.z * s, (float)Math.Cos (half));
		}

		/// <summary>Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				double sx = Math.Max (-1.0, Math.Min (1.0, 2.0 * (w * x - y * z)));
				return new Vector3 (Degrees (Math.Asin (sx)),
					Degrees (Math.Atan2 (2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y))),
					Degrees (Math.Atan2 (2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z))));
			}
			set { this = Euler (value); }
		}

		static float Degrees (double radians)
		{
			float d = (float)(radians * 180.0 / Math.PI) % 360f;
			return d < 0f ? d + 360f : d;
		}

		public static Quaternion FromToRotation (Vector3 from, Vector3 to)
		{
			Vector3 a = from.normalized, b = to.normalized;
			Vector3 axis = Vector3.Cross (a, b);
			float dot = Vector3.Dot (a, b);
			if (axis.magnitude < 1e-5f) {
				// Parallel: no turn, or half a turn about any axis at right angles.
				if (dot > 0f) return identity;
				axis = Vector3.Cross (a, Math.Abs (a.x) < 0.9f ? Vector3.right : Vector3.up);
			}
			return AngleAxis ((float)(Math.Acos (Math.Max (-1f, Math.Min (1f, dot))) * 180.0 / Math.PI), axis);
		}

		/// <summary>Turns forward onto the direction, keeping the world's up (no roll).</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler (Degrees (-Math.Asin (f.y)), Degrees (Math.Atan2 (f.x, f.z)), 0f);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public Vector3 min { get { return center - size / 2f; } }
		public Vector3 max { get { return center + size / 2f; } }

		public bool Contains (Vector3 p)
		{
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		public bool Intersects (Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
	}

	public static class Random
	{
		public static float Range (float min, float max)
		{
			// NextDouble is below 1, so this stub never returns max itself, while Unity's float
			// Range can return max.
			return min + (float)StandIn.random.NextDouble () * (max - min);
		}

		public static int Range (int min, int max)
		{
			return StandIn.random.Next (min, max);
		}
	}
}

// Stand-in for the engine's math types (UnityEngine): vectors, rotations, matrices, rects, colours.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector2 v && v == this; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static Vector2 ClampMagnitude (Vector2 v, float max) { float m = v.magnitude; return m > max ? v * (max / m) : v; }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
		public static Vector3 ClampMagnitude (Vector3 v, float max) { float m = v.magnitude; return m > max ? v * (max / m) : v; }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Z, then X, then Y, as the engine applies Euler angles.
		public static Quaternion Euler (Vector3 e)
		{
			double r = Math.PI / 360;
			double cx = Math.Cos (e.x * r), sx = Math.Sin (e.x * r), cy = Math.Cos (e.y * r), sy = Math.Sin (e.y * r), cz = Math.Cos (e.z * r), sz = Math.Sin (e.z * r);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public Vector3 eulerAngles {
			get {
				if (x == 0 && y == 0 && z == 0 && w == 0) return Vector3.zero;
				double sx = 2 * (w * x - y * z);
				double ax = Math.Asin (Math.Max (-1, Math.Min (1, sx)));
				double ay = Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3 (Deg (ax), Deg (ay), Deg (az));
			}
			set { this = Euler (value); }
		}

		static float Deg (double rad) { double d = rad * 180 / Math.PI; return (float)(d < 0 ? d + 360 : d); }

		public static Quaternion LookRotation (Vector3 forward)
		{
			float pitch = (float)(-Math.Atan2 (forward.y, Math.Sqrt (forward.x * forward.x + forward.z * forward.z)) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2 (forward.x, forward.z) * 180 / Math.PI);
			return Euler (new Vector3 (pitch, yaw, 0));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Matrix4x4
	{
		// Rotation-scale part and translation: p' = R * (S * p) + T.
		Quaternion r;
		Vector3 s, t;
		bool set;
		public static Matrix4x4 identity { get { return TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1)); } }
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { t = pos, r = q, s = s, set = true }; }
		public Vector3 MultiplyPoint3x4 (Vector3 p)
		{
			if (!set) return Vector3.zero;
			return r * new Vector3 (p.x * s.x, p.y * s.y, p.z * s.z) + t;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public static bool operator == (Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator != (Rect a, Rect b) { return !(a == b); }
		public override bool Equals (object o) { return o is Rect r && r == this; }
		public override int GetHashCode () { return x.GetHashCode () ^ width.GetHashCode (); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1) { }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Atan (float f) { return (float)Math.Atan (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Round (float f) { return (float)Math.Round (f, MidpointRounding.ToEven); }
		public static int RoundToInt (float f) { return (int)Round (f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static float Max (float a, float b) { return Math.Max (a, b); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();
		public static void InitState (int seed) { rng = new System.Random (seed); }
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
	}
}

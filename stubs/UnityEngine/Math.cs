// Stand-in for Unity's math types (a plain replacement, not the engine): vectors, a rotation about z, colours,
// Mathf and Random with Unity's ranges.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : new Vector3(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		/// <summary>
		/// Exact comparison in this stub; Unity's Vector3 == treats vectors within a tiny distance
		/// of each other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Angle(Vector3 a, Vector3 b)
		{
			float m = a.magnitude * b.magnitude;
			return m < 1e-10f ? 0 : (float)(Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / m, -1, 1)) * 180 / Math.PI);
		}
		// Turns a towards b about z (the game is 2D), the length going from a's to b's.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float ma = a.magnitude, mb = b.magnitude;
			if (ma < 1e-5f || mb < 1e-5f) return a + (b - a) * t;
			double from = Math.Atan2(a.y, a.x), turn = Math.IEEERemainder(Math.Atan2(b.y, b.x) - from, 2 * Math.PI);
			double r = from + turn * t;
			float m = ma + (mb - ma) * t;
			return new Vector3((float)Math.Cos(r) * m, (float)Math.Sin(r) * m, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		internal float angle;
		internal Quaternion(float angle) { this.angle = angle; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
	}

	public static class Random
	{
		static System.Random draws = new System.Random();
		public static void InitState(int seed) { draws = new System.Random(seed); }
		public static int Range(int min, int max) { return max > min ? draws.Next(min, max) : min; }
		/// <summary>
		/// The result here stays below max and never equals it; Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)draws.NextDouble() * (max - min); }
	}
}

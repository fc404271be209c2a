// Engine stand-in: the engine's vector and maths types, as far as the game's scripts use them.
// Not the engine itself; see README.md.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return a + (b - a) * t;
		}

		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		/// <summary>
		/// Colors compare with exact float equality in this stub, unlike Unity, which also treats
		/// two colors as equal when they differ only by a tiny amount.
		/// </summary>
		public static bool operator ==(Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator !=(Color p, Color q) { return !(p == q); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		/// <summary>Interpolates between two angles the short way round.</summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			if (delta > 180f) delta -= 360f;
			return a + delta * Clamp01(t);
		}

		/// <summary>A critically damped spring toward target over Time.deltaTime.</summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			if (dt <= 0f) return current;
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float x = omega * dt;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if ((target - current > 0f) == (output > target))
			{
				output = target;
				currentVelocity = 0f;
			}
			return output;
		}
	}

	/// <summary>A rotation as a 3x3 matrix, built from Euler angles applied z, then x, then y.</summary>
	internal struct Rotation
	{
		internal float m00, m01, m02, m10, m11, m12, m20, m21, m22;

		internal static Rotation identity { get { return FromEuler(Vector3.zero); } }

		internal static Rotation FromEuler(Vector3 e)
		{
			double d = Math.PI / 180.0;
			float cx = (float)Math.Cos(e.x * d), sx = (float)Math.Sin(e.x * d);
			float cy = (float)Math.Cos(e.y * d), sy = (float)Math.Sin(e.y * d);
			float cz = (float)Math.Cos(e.z * d), sz = (float)Math.Sin(e.z * d);
			Rotation r;
			r.m00 = cy * cz + sy * sx * sz; r.m01 = -cy * sz + sy * sx * cz; r.m02 = sy * cx;
			r.m10 = cx * sz; r.m11 = cx * cz; r.m12 = -sx;
			r.m20 = -sy * cz + cy * sx * sz; r.m21 = sy * sz + cy * sx * cz; r.m22 = cy * cx;
			return r;
		}

		/// <summary>The Euler angles of this rotation, each in 0..360.</summary>
		internal Vector3 ToEuler()
		{
			double r = 180.0 / Math.PI;
			float sx = Mathf.Clamp(-m12, -1f, 1f);
			double x = Math.Asin(sx), y, z;
			if (Math.Abs(sx) < 0.9999f)
			{
				y = Math.Atan2(m02, m22);
				z = Math.Atan2(m10, m11);
			}
			else
			{
				y = Math.Atan2(-m20, m00);
				z = 0;
			}
			return new Vector3(Wrap((float)(x * r)), Wrap((float)(y * r)), Wrap((float)(z * r)));
		}

		static float Wrap(float a)
		{
			a = Mathf.Repeat(a, 360f);
			return a >= 360f ? 0f : a;
		}

		public static Rotation operator *(Rotation a, Rotation b)
		{
			Rotation r;
			r.m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20;
			r.m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21;
			r.m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22;
			r.m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20;
			r.m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21;
			r.m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22;
			r.m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20;
			r.m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21;
			r.m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22;
			return r;
		}

		public static Vector3 operator *(Rotation a, Vector3 v)
		{
			return new Vector3(a.m00 * v.x + a.m01 * v.y + a.m02 * v.z,
			                   a.m10 * v.x + a.m11 * v.y + a.m12 * v.z,
			                   a.m20 * v.x + a.m21 * v.y + a.m22 * v.z);
		}

		internal Rotation Inverse()
		{
			Rotation r;
			r.m00 = m00; r.m01 = m10; r.m02 = m20;
			r.m10 = m01; r.m11 = m11; r.m12 = m21;
			r.m20 = m02; r.m21 = m12; r.m22 = m22;
			return r;
		}
	}
}

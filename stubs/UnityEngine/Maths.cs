// Part of a plain stand-in for the Unity engine, written from the callers in this project, not Unity's code.
// Maths: Vector2, Vector3, Quaternion (Z, then X, then Y Euler order, left-handed, degrees), Mathf,
// Random, Rect, LayerMask.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static bool operator ==(Vector2 a, Vector2 b) { float dx = a.x - b.x, dy = a.y - b.y; return dx * dx + dy * dy < 1e-10f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector2 v && x.Equals(v.x) && y.Equals(v.y); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return x;
					case 1: return y;
					case 2: return z;
					default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
			set
			{
				switch (index)
				{
					case 0: x = value; break;
					case 1: y = value; break;
					case 2: z = value; break;
					default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return Normalize(this); } }
		public void Normalize() { this = Normalize(this); }

		public static Vector3 Normalize(Vector3 v)
		{
			float m = v.magnitude;
			return m > 1e-5f ? v / m : zero;
		}

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f)
				return target;
			return current + d / m * maxDistanceDelta;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Rotation matrix entries (row, column); a zero quaternion reads as identity.
		void Matrix(out double m00, out double m01, out double m02, out double m10, out double m11, out double m12,
			out double m20, out double m21, out double m22)
		{
			// Dividing by the squared length here makes a quaternion of any nonzero length rotate
			// vectors and give Euler angles as its unit form would. Unity's own
			// quaternion-times-vector assumes unit length and does not rescale, so a non-unit
			// quaternion gives a different vector there.
			double n = (double)x * x + (double)y * y + (double)z * z + (double)w * w;
			double s = n > 0 ? 2.0 / n : 0.0;
			double xx = x * x * s, yy = y * y * s, zz = z * z * s;
			double xy = x * y * s, xz = x * z * s, yz = y * z * s;
			double wx = w * x * s, wy = w * y * s, wz = w * z * s;
			m00 = 1 - yy - zz; m01 = xy - wz; m02 = xz + wy;
			m10 = xy + wz; m11 = 1 - xx - zz; m12 = yz - wx;
			m20 = xz - wy; m21 = yz + wx; m22 = 1 - xx - yy;
		}

		static Quaternion FromMatrix(double m00, double m01, double m02, double m10, double m11, double m12,
			double m20, double m21, double m22)
		{
			double t = m00 + m11 + m22, s;
			if (t > 0)
			{
				s = Math.Sqrt(t + 1) * 2;
				return new Quaternion((float)((m21 - m12) / s), (float)((m02 - m20) / s), (float)((m10 - m01) / s), (float)(s / 4));
			}
			if (m00 > m11 && m00 > m22)
			{
				s = Math.Sqrt(1 + m00 - m11 - m22) * 2;
				return new Quaternion((float)(s / 4), (float)((m01 + m10) / s), (float)((m02 + m20) / s), (float)((m21 - m12) / s));
			}
			if (m11 > m22)
			{
				s = Math.Sqrt(1 + m11 - m00 - m22) * 2;
				return new Quaternion((float)((m01 + m10) / s), (float)(s / 4), (float)((m12 + m21) / s), (float)((m02 - m20) / s));
			}
			s = Math.Sqrt(1 + m22 - m00 - m11) * 2;
			return new Quaternion((float)((m02 + m20) / s), (float)((m12 + m21) / s), (float)(s / 4), (float)((m10 - m01) / s));
		}

		static float Degrees360(double rad)
		{
			float d = (float)(rad * (180.0 / Math.PI));
			if (d <= 0f) d += 360f; // also turns -0 into 0
			if (d >= 360f) d -= 360f;
			return d;
		}

		public Vector3 eulerAngles
		{
			get
			{
				double m00, m01, m02, m10, m11, m12, m20, m21, m22;
				Matrix(out m00, out m01, out m02, out m10, out m11, out m12, out m20, out m21, out m22);
				double sx = -m12, ex, ey, ez;
				if (sx > 1) sx = 1;
				if (sx < -1) sx = -1;
				ex = Math.Asin(sx);
				if (Math.Abs(sx) < 0.99999)
				{
					ey = Math.Atan2(m02, m22);
					ez = Math.Atan2(m10, m11);
				}
				else
				{
					// Looking straight up or down: only Y and Z together are known, put it all in Y.
					ey = Math.Atan2(-m20, m00);
					ez = 0;
				}
				return new Vector3(Degrees360(ex), Degrees360(ey), Degrees360(ez));
			}
			set { this = Euler(value); }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 a = axis.normalized;
			double h = angle * (Math.PI / 360.0);
			float s = (float)Math.Sin(h);
			return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(h));
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n == 0f)
				return q;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			// A zero forward gives identity here with no message; Unity also returns identity but
			// logs that the look rotation viewing vector is zero.
			if (f == Vector3.zero)
				return identity;
			Vector3 r = Vector3.Cross(upwards, f);
			if (r.sqrMagnitude < 1e-12f)
			{
				// Forward along up: take the shortest turn from (0, 0, 1).
				Vector3 axis = Vector3.Cross(Vector3.forward, f);
				if (axis.sqrMagnitude < 1e-12f)
					return f.z > 0f ? identity : new Quaternion(0f, 1f, 0f, 0f);
				return AngleAxis((float)(Math.Acos(Mathf.Clamp(f.z, -1f, 1f)) * (180.0 / Math.PI)), axis);
			}
			r.Normalize();
			Vector3 u = Vector3.Cross(f, r);
			return FromMatrix(r.x, u.x, f.x, r.y, u.y, f.y, r.z, u.z, f.z);
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Normalized(float x, float y, float z, float w)
		{
			float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return n > 0f ? new Quaternion(x / n, y / n, z / n, w / n) : identity;
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float sb = Dot(a, b) < 0f ? -t : t, sa = 1f - t;
			return Normalized(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			double c = Dot(a, b), sign = 1;
			if (c < 0) { c = -c; sign = -1; }
			if (c > 0.9995)
				return Lerp(a, b, t);
			double th = Math.Acos(c), st = Math.Sin(th);
			float sa = (float)(Math.Sin((1 - t) * th) / st), sb = (float)(sign * Math.Sin(t * th) / st);
			return Normalized(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double m00, m01, m02, m10, m11, m12, m20, m21, m22;
			q.Matrix(out m00, out m01, out m02, out m10, out m11, out m12, out m20, out m21, out m22);
			return new Vector3(
				(float)(m00 * v.x + m01 * v.y + m02 * v.z),
				(float)(m10 * v.x + m11 * v.y + m12 * v.z),
				(float)(m20 * v.x + m21 * v.y + m22 * v.z));
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

		public override bool Equals(object other) { return other is Quaternion q && x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }

		public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float from, float to, float t) { return from + (to - from) * Clamp01(t); }

		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta)
				return target;
			return current + Sign(target - current) * maxDelta;
		}
	}

	public static class Random
	{
		static int m_Seed = Environment.TickCount;
		static System.Random m_Random = new System.Random(m_Seed);

		public static int seed
		{
			get { return m_Seed; }
			set { m_Seed = value; m_Random = new System.Random(value); }
		}

		// 0 and 1 both reachable.
		public static float value { get { return (float)(m_Random.Next(0, 16777217) / 16777216.0); } }

		public static int Range(int min, int max) { return max > min ? m_Random.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode(); }
	}

	/// <summary>
	/// This stub only converts from an int, so code reading the number must use value. Unity's
	/// LayerMask also converts back to an int implicitly.
	/// </summary>
	public struct LayerMask
	{
		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
	}
}

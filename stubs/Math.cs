// Stand-in for the game engine, not the engine: vectors, rotations and colours with real
// arithmetic. As in the engine, == counts values within a tiny distance as equal.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Read-only here; Unity's indexer can also set a component.
		/// </summary>
		public float this[int index] {
			get { return index == 0 ? x : index == 1 ? y : index == 2 ? z : throw new IndexOutOfRangeException(); }
		}

		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		/// <summary>
		/// Only a length of exactly zero returns the vector unchanged. Unity returns the zero
		/// vector for any length below a small threshold, so very short vectors normalize
		/// differently here.
		/// </summary>
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : this; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static bool operator ==(Vector3 a, Vector3 b) {
			return Dot(a - b, a - b) < 9.99999944E-11f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return o is Vector3 && this == (Vector3)o;
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		// In degrees.
		public static float Angle(Vector3 from, Vector3 to) {
			return (float)(Math.Atan2(Cross(from, to).magnitude, Dot(from, to)) * 180 / Math.PI);
		}

		// Turns a's direction toward b's by t of the angle between them and blends the lengths;
		// t is clamped to 0..1.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01(t);
			Vector3 axis = Cross(a, b);
			float lengthA = a.magnitude;
			if (axis.magnitude == 0 || lengthA == 0) {
				return a + (b - a) * t;
			}
			double turn = Math.Atan2(axis.magnitude, Dot(a, b)) * t;
			Vector3 from = a * (1 / lengthA);
			Vector3 toward = Cross(axis.normalized, from);
			Vector3 direction = from * (float)Math.Cos(turn) + toward * (float)Math.Sin(turn);
			return direction * (lengthA + (b.magnitude - lengthA) * t);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 twice = Vector3.Cross(axis, v) * 2;
			return v + twice * q.w + Vector3.Cross(axis, twice);
		}

		// The shorter way from a to b; t is clamped to 0..1.
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			double sign = dot < 0 ? -1 : 1;
			dot *= sign;
			double wa = 1 - t, wb = t;
			if (dot < 0.9995) {
				double angle = Math.Acos(dot);
				wa = Math.Sin((1 - t) * angle) / Math.Sin(angle);
				wb = Math.Sin(t * angle) / Math.Sin(angle);
			}
			wb *= sign;
			return Normalized(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}

		// The rotation whose forward axis is forward and whose up axis is as near upwards as it can be.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			// r, u and f are the columns of the rotation matrix.
			double trace = r.x + u.y + f.z;
			if (trace > 0) {
				double s = Math.Sqrt(trace + 1) * 2;
				return Normalized((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				double s = Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return Normalized(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				double s = Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return Normalized((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			double n = Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return Normalized((f.x + r.z) / n, (f.y + u.z) / n, n / 4, (r.y - u.x) / n);
		}

		static Quaternion Normalized(double x, double y, double z, double w) {
			double length = Math.Sqrt(x * x + y * y + z * z + w * w);
			return new Quaternion((float)(x / length), (float)(y / length), (float)(z / length), (float)(w / length));
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1) {
		}

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static Color operator +(Color x, Color y) {
			return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		}

		public static bool operator ==(Color x, Color y) {
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}

		public static bool operator !=(Color x, Color y) {
			return !(x == y);
		}

		public override bool Equals(object o) {
			return o is Color && this == (Color)o;
		}

		public override int GetHashCode() {
			return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
		}

		// t is clamped to 0..1.
		public static Color Lerp(Color x, Color y, float t) {
			t = Mathf.Clamp01(t);
			return new Color(Mathf.Lerp(x.r, y.r, t), Mathf.Lerp(x.g, y.g, t), Mathf.Lerp(x.b, y.b, t), Mathf.Lerp(x.a, y.a, t));
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Floor(float f) {
			return (float)Math.Floor(f);
		}

		public static float Clamp01(float t) {
			return t < 0 ? 0 : t > 1 ? 1 : t;
		}

		// t is clamped to 0..1.
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Clamp01(t);
		}
	}

	// Where a GUI control would be drawn; nothing is drawn.
	public struct Rect {
		/// <summary>
		/// The arguments are ignored and the struct holds nothing; Unity's Rect keeps x, y, width
		/// and height.
		/// </summary>
		public Rect(float x, float y, float width, float height) {
		}
	}
}

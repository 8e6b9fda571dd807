// Stand-in for Unity's value types (UnityEngine): members that src/ calls only.
// Semantics as in Unity: float, angles in degrees, Quaternion.eulerAngles in 0..360 (Z, then X, then Y).
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 one => new Vector2(1, 1);
	public static Vector2 up => new Vector2(0, 1);
	public static Vector2 down => new Vector2(0, -1);
	public static Vector2 left => new Vector2(-1, 0);
	public static Vector2 right => new Vector2(1, 0);

	public float sqrMagnitude => x * x + y * y;
	public float magnitude => (float)Math.Sqrt(sqrMagnitude);

	public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
	public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.clamp01(t); return a + (b - a) * t; }

	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
	public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
	public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public override bool Equals(object o) => o is Vector2 v && v.x == x && v.y == y;
	public override int GetHashCode() => HashCode.Combine(x, y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }

	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 right => new Vector3(1, 0, 0);

	public float sqrMagnitude => x * x + y * y + z * z;
	public float magnitude => (float)Math.Sqrt(sqrMagnitude);
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 d = target - current;
		float m = d.magnitude;
		if (m <= maxDistanceDelta || m == 0) return target;
		return current + d / m * maxDistanceDelta;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && v.x == x && v.y == y && v.z == z;
	public override int GetHashCode() => HashCode.Combine(x, y, z);
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	// Unity's order: rotate about Z, then X, then Y.
	public static Quaternion Euler(float ex, float ey, float ez) {
		double h = Math.PI / 360;
		double cx = Math.Cos(ex * h), sx = Math.Sin(ex * h);
		double cy = Math.Cos(ey * h), sy = Math.Sin(ey * h);
		double cz = Math.Cos(ez * h), sz = Math.Sin(ez * h);
		return new Quaternion(
			(float)(cy * sx * cz + sy * cx * sz),
			(float)(sy * cx * cz - cy * sx * sz),
			(float)(cy * cx * sz - sy * sx * cz),
			(float)(cy * cx * cz + sy * sx * sz));
	}
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		Vector3 n = axis.normalized;
		double h = angle * Math.PI / 360;
		float s = (float)Math.Sin(h);
		return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
	}

	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

	public Vector3 eulerAngles {
		get {
			double m12 = 2 * (y * z - w * x);
			double ex, ey, ez;
			if (Math.Abs(m12) < 0.999999) {
				ex = Math.Asin(-m12);
				ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			} else {
				ex = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
				ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				ez = 0;
			}
			return new Vector3(deg360(ex), deg360(ey), deg360(ez));
		}
		set { this = Euler(value); }
	}

	static float deg360(double rad) {
		double d = rad * 180 / Math.PI % 360;
		if (d <= 0) d += 360;
		return d >= 359.9999 ? 0 : (float)d;
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		// v + 2w(q x v) + 2 q x (q x v)
		float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
		return new Vector3(
			v.x + q.w * tx + (q.y * tz - q.z * ty),
			v.y + q.w * ty + (q.z * tx - q.x * tz),
			v.z + q.w * tz + (q.x * ty - q.y * tx));
	}

	public static bool operator ==(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w > 0.999999f;
	public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
	public override bool Equals(object o) => o is Quaternion q && q.x == x && q.y == y && q.z == z && q.w == w;
	public override int GetHashCode() => HashCode.Combine(x, y, z, w);
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1f) { }

	public static Color white => new Color(1, 1, 1, 1);
	public static Color clear => new Color(0, 0, 0, 0);

	public static Color Lerp(Color a, Color b, float t) {
		t = Mathf.clamp01(t);
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	public float xMin => x;
	public float yMin => y;
	public float xMax => x + width;
	public float yMax => y + height;
	public Vector2 center {
		get => new Vector2(x + width / 2, y + height / 2);
		set { x = value.x - width / 2; y = value.y - height / 2; }
	}

	public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
}

public struct Bounds {
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
}

public static class Mathf {
	public static float Lerp(float a, float b, float t) => a + (b - a) * clamp01(t);
	public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	public static float Sign(float f) => f >= 0 ? 1f : -1f;
	internal static float clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
}

public static class Random {
	/// <summary>
	/// NextDouble stays below 1, so the float Range in this stub never returns max itself, while
	/// Unity's float Range can return max.
	/// </summary>
	static readonly System.Random rng = new System.Random();

	// max excluded; min when they are equal.
	public static int Range(int min, int max) =>
		max > min ? min + rng.Next(max - min) : max < min ? min - rng.Next(min - max) : min;

	// both ends included.
	public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
}

}

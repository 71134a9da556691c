// Stand-in for the Unity engine's math types, with the members that src/ and the start call.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 up { get { return new Vector2(0, 1); } }

		public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }

		public Vector2 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		// The unsigned angle in degrees.
		public static float Angle(Vector2 from, Vector2 to) {
			float lengths = from.magnitude * to.magnitude;
			return lengths < 1e-15f ? 0 : MathF.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * Mathf.Rad2Deg;
		}

		public static float Distance(Vector2 a, Vector2 b) {
			return (a - b).magnitude;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(); } }

		// The critically damped spring of Game Programming Gems 4, over this frame's deltaTime.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			float omega = 2 / MathF.Max(0.0001f, smoothTime);
			float x = omega * Time.deltaTime;
			float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - temp * omega) * exp;
			// This version has no clamp to a maximum speed and no check against passing the
			// target, while Unity's SmoothDamp has both.
			return target + (change + temp) * exp;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	// A rotation about z, in degrees from 0 to 360.
	public struct Quaternion {

		internal float z;

		public static Quaternion identity { get { return new Quaternion(); } }

		public Vector3 eulerAngles { get { return new Vector3(0, 0, z); } }

		internal static Quaternion Euler(float z) {
			return new Quaternion { z = (z % 360 + 360) % 360 };
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			// Only the z part of axis counts, scaled by its value, so an axis along x or y gives
			// no turn. Unity turns about any axis.
			return Euler(angle * axis.z);
		}

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) {
			float delta = ((to.z - from.z) % 360 + 540) % 360 - 180;
			return Euler(from.z + Mathf.Clamp(delta, -maxDegreesDelta, maxDegreesDelta));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			float rad = q.z * Mathf.Deg2Rad;
			return new Vector3(v.x * MathF.Cos(rad) - v.y * MathF.Sin(rad), v.x * MathF.Sin(rad) + v.y * MathF.Cos(rad), v.z);
		}
	}

	public static class Mathf {

		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Cos(float f) { return MathF.Cos(f); }
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }

		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }

		public bool Contains(Vector2 point) {
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}
	}

	public static class Random {

		static System.Random random = new System.Random();

		// The start and tests seed it, so that a run repeats.
		public static int seed { set { random = new System.Random(value); } }

		public static float value { get { return (float)random.NextDouble(); } }

		public static float Range(float min, float max) {
			// value stays below 1, so max is never returned here. Unity's float Range can return
			// max.
			return min + value * (max - min);
		}

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static Vector2 insideUnitCircle {
			get {
				float angle = value * 2 * MathF.PI, radius = MathF.Sqrt(value);
				return new Vector2(MathF.Cos(angle) * radius, MathF.Sin(angle) * radius);
			}
		}
	}
}

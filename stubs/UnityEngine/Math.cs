// Stand-in for the engine's math types: plain C#, the rotation work done by System.Numerics.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) {
		}
		
		internal N.Vector3 v {
			get { return new N.Vector3(x, y, z); }
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		
		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		
		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		
		public static float Distance(Vector3 a, Vector3 b) {
			return N.Vector3.Distance(a.v, b.v);
		}
		
		/// <summary>
		/// t is held to 0..1, and a·(1−t)+b·t lands exactly on b at t = 1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01(t);
			return a * (1 - t) + b * t;
		}
		
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}
	
	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion(N.Quaternion.Identity);
		internal N.Quaternion q;
		
		public Quaternion(float x, float y, float z, float w) : this(new N.Quaternion(x, y, z, w)) {
		}
		
		internal Quaternion(N.Quaternion q) {
			this.q = q;
		}
		
		/// <summary>
		/// +z is forward, +x right and +y up.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward) {
			// A zero forward vector gives NaN here, through Normalize. For a zero vector, Unity
			// instead logs a message and returns identity.
			N.Vector3 f = N.Vector3.Normalize(forward.v);
			N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
			N.Vector3 u = N.Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}
		
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));
		}
		
		/// <summary>
		/// Degrees: z about the z axis first, then x, then y.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			float rad = MathF.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		}
		
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.q * b.q);
		}
		
		public static Vector3 operator *(Quaternion a, Vector3 v) {
			return new Vector3(N.Vector3.Transform(v.v, a.q));
		}
	}
	
	public static class Mathf {
		public static float SmoothStep(float from, float to, float t) {
			t = Clamp01(t);
			return from + (to - from) * (3 * t * t - 2 * t * t * t);
		}
		
		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
		
		internal static float Clamp01(float t) {
			return Math.Clamp(t, 0f, 1f);
		}
	}
}

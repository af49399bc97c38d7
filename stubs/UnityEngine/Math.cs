// A stand-in for the engine's vectors, quaternions and Mathf: only what the scripts call.
// System.Numerics does the arithmetic.
using Numerics = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (Numerics.Vector3 v) : this (v.X, v.Y, v.Z) { }
		internal Numerics.Vector3 N => new (x, y, z);

		public static Vector3 zero => new (0, 0, 0);
		public static Vector3 up => new (0, 1, 0);

		public static Vector3 operator * (Vector3 v, float f) => new (v.N * f);
		public static Vector3 operator - (Vector3 v) => new (-v.N);
		/// <summary>
		/// This stub compares components exactly, unlike Unity, whose == counts vectors within a
		/// tiny distance of each other as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.N == b.N;
		public static bool operator != (Vector3 a, Vector3 b) => a.N != b.N;
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => N.GetHashCode ();
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion (Numerics.Quaternion q) : this (q.X, q.Y, q.Z, q.W) { }
		internal Numerics.Quaternion N => new (x, y, z, w);

		public static Quaternion identity => new (0, 0, 0, 1);

		// Degrees; turns about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => new (Numerics.Quaternion.CreateFromYawPitchRoll (y * Mathf.PI / 180, x * Mathf.PI / 180, z * Mathf.PI / 180));

		// Turns z onto forward, keeping y up; a zero forward gives the identity.
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward == Vector3.zero)
				return identity;
			var f = Numerics.Vector3.Normalize (forward.N);
			var r = Numerics.Vector3.Normalize (Numerics.Vector3.Cross (Numerics.Vector3.UnitY, f));
			var u = Numerics.Vector3.Cross (f, r);
			return new (Numerics.Quaternion.CreateFromRotationMatrix (new (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new (a.N * b.N);
		public static Vector3 operator * (Quaternion q, Vector3 v) => new (Numerics.Vector3.Transform (v.N, q.N));
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
	}

	public static class Mathf {
		public const float PI = (float) System.Math.PI;
		public static float Sin (float f) => (float) System.Math.Sin (f);
		public static float Cos (float f) => (float) System.Math.Cos (f);
		public static float Pow (float f, float p) => (float) System.Math.Pow (f, p);
	}
}

// Stand-in for the Unity engine's math types (UnityEngine.Vector2/3/4, Quaternion, Mathf, Rect, Random):
// only the members the game's scripts, scenes and host call. Rotations are 2D (about z).
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 ( float x, float y ) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 ( 0, 0 ); } }
		public static Vector2 operator + ( Vector2 a, Vector2 b ) { return new Vector2 ( a.x + b.x, a.y + b.y ); }
		public static Vector2 operator - ( Vector2 a, Vector2 b ) { return new Vector2 ( a.x - b.x, a.y - b.y ); }
		public static Vector2 operator * ( Vector2 a, float d ) { return new Vector2 ( a.x * d, a.y * d ); }
		public static Vector2 operator * ( float d, Vector2 a ) { return a * d; }
		public static implicit operator Vector3 ( Vector2 v ) { return new Vector3 ( v.x, v.y, 0 ); }
		public static implicit operator Vector2 ( Vector3 v ) { return new Vector2 ( v.x, v.y ); }
		public static float Distance ( Vector2 a, Vector2 b ) { return (float)Math.Sqrt ( ( a.x - b.x ) * ( a.x - b.x ) + ( a.y - b.y ) * ( a.y - b.y ) ); }
		public override string ToString () { return string.Format ( "({0:F1}, {1:F1})", x, y ); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 ( float x, float y ) : this ( x, y, 0 ) { }
		public Vector3 ( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3 ( 0, 1 ); } }
		public static Vector3 down { get { return new Vector3 ( 0, -1 ); } }
		public static Vector3 left { get { return new Vector3 ( -1, 0 ); } }
		public static Vector3 right { get { return new Vector3 ( 1, 0 ); } }
		public float magnitude { get { return (float)Math.Sqrt ( x * x + y * y + z * z ); } }
		public void Normalize () {
			float m = magnitude;
			if ( m > 1e-5f ) { x /= m; y /= m; z /= m; } else { x = y = z = 0; }
		}
		public static Vector3 operator + ( Vector3 a, Vector3 b ) { return new Vector3 ( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator - ( Vector3 a, Vector3 b ) { return new Vector3 ( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator * ( Vector3 a, float d ) { return new Vector3 ( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator / ( Vector3 a, float d ) { return new Vector3 ( a.x / d, a.y / d, a.z / d ); }
		public override string ToString () { return string.Format ( "({0:F1}, {1:F1}, {2:F1})", x, y, z ); }
	}

	public struct Vector4 {
		public float x, y, z, w;
		public Vector4 ( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public override string ToString () { return string.Format ( "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w ); }
	}

	// a rotation about z only, kept as its angle in degrees
	public struct Quaternion {
		internal float angle;
		public static Quaternion identity { get { return new Quaternion (); } }
		/// <summary>
		/// x and y are dropped here, unlike Unity, whose Euler combines all three axes.
		/// </summary>
		public static Quaternion Euler ( float x, float y, float z ) { return new Quaternion { angle = z }; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect ( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Atan2 ( float y, float x ) { return (float)Math.Atan2 ( y, x ); }
	}

	public static class Random {
		static System.Random _random = new System.Random ();
		static int _seed;
		public static int seed { get { return _seed; } set { _seed = value; _random = new System.Random ( value ); } }
		// max is excluded, as in the engine
		public static int Range ( int min, int max ) { return max <= min ? min : _random.Next ( min, max ); }
		/// <summary>
		/// max is never returned here, since NextDouble stays below 1, while Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range ( float min, float max ) { return min + (float)_random.NextDouble () * ( max - min ); }
	}
}

// Stand-in for the Unity engine's services (Time, Input, Screen, Camera, Physics2D and its colliders, sprites, GUI,
// Debug, PlayerPrefs, Application): a plain replacement with the members the game's scripts call; no renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static List<Touch> touches = new List<Touch> ();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch ( int index ) { return touches[index]; }
		// there is no mouse in the stand-in
		public static bool GetMouseButtonDown ( int button ) { return false; }
		public static bool GetMouseButtonUp ( int button ) { return false; }
	}

	public static class Screen {
		/// <summary>
		/// These are fixed fields here, set to 1280 by 720; in Unity they are read-only properties
		/// that follow the actual display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	// an orthographic camera at the origin, orthographicSize high
	public class Camera {
		/// <summary>
		/// This is always the one camera made here and never null, whereas Unity's Camera.main
		/// looks up the enabled camera tagged MainCamera and can be null.
		/// </summary>
		public static Camera main = new Camera ();
		public float orthographicSize = 5;
		float scale { get { return 2 * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint ( Vector3 p ) { return new Vector3 ( ( p.x - Screen.width / 2f ) * scale, ( p.y - Screen.height / 2f ) * scale, p.z ); }
		public Vector3 WorldToScreenPoint ( Vector3 w ) { return new Vector3 ( w.x / scale + Screen.width / 2f, w.y / scale + Screen.height / 2f, w.z ); }
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class GUIStyle { }

	public class SpriteRenderer : Component {
		public bool enabled = true;
		public Sprite sprite;
	}

	public class Rigidbody2D : Component { }

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 ( 1, 1 );

		// the world box around the rotated collider: min and max corners
		internal void bounds ( out Vector2 min, out Vector2 max ) {
			double r = transform.rotation.angle * Math.PI / 180;
			float c = (float)Math.Abs ( Math.Cos ( r ) ), s = (float)Math.Abs ( Math.Sin ( r ) );
			Vector2 half = new Vector2 ( c * size.x + s * size.y, s * size.x + c * size.y ) * 0.5f;
			min = (Vector2)transform.position - half;
			max = (Vector2)transform.position + half;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public float distance;
	}

	public static class Physics2D {
		public static RaycastHit2D Raycast ( Vector2 origin, Vector2 direction ) { return Raycast ( origin, direction, float.PositiveInfinity, ~( 1 << 2 ) ); }

		// the nearest collider on the ray; a zero direction tests the point. At one distance the collider added last wins.
		public static RaycastHit2D Raycast ( Vector2 origin, Vector2 direction, float distance, int layerMask ) {
			RaycastHit2D hit = new RaycastHit2D { distance = float.PositiveInfinity };
			foreach ( BoxCollider2D box in EngineHost.colliders ( false ) ) {
				if ( ( layerMask & ( 1 << box.gameObject.layer ) ) == 0 ) { continue; }
				Vector2 min, max;
				box.bounds ( out min, out max );
				// direction is not normalised here, so enter and distance are counted in lengths
				// of direction; Unity normalises it and measures in world units.
				float enter = 0, exit = distance;
				if ( !slab ( origin.x, direction.x, min.x, max.x, ref enter, ref exit )
				    || !slab ( origin.y, direction.y, min.y, max.y, ref enter, ref exit ) ) { continue; }
				if ( enter <= hit.distance ) { hit = new RaycastHit2D { collider = box, distance = enter }; }
			}
			return hit;
		}

		static bool slab ( float o, float d, float min, float max, ref float enter, ref float exit ) {
			if ( Math.Abs ( d ) < 1e-6f ) { return o >= min && o <= max; }
			float t1 = ( min - o ) / d, t2 = ( max - o ) / d;
			enter = Math.Max ( enter, Math.Min ( t1, t2 ) );
			exit = Math.Min ( exit, Math.Max ( t1, t2 ) );
			return enter <= exit;
		}
	}

	public static class GUI {
		/// <summary>
		/// position is ignored here: a button counts as pressed when its text equals
		/// EngineHost.guiClick, unlike Unity, which draws the button at position and reports a
		/// mouse click inside it.
		/// </summary>
		public static bool Button ( Rect position, string text ) {
			EngineHost.guiButtons.Add ( text );
			return EngineHost.guiClick == text;
		}
	}

	public static class Debug {
		public static void Log ( object message ) { EngineHost.output ( message == null ? "Null" : message.ToString () ); }
		public static void DrawRay ( Vector3 start, Vector3 dir ) { }
	}

	// kept in the file at path (a setting: PLAYERPREFS_PATH); written by Save and when the game quits
	public static class PlayerPrefs {
		static Dictionary<string, object> _values = new Dictionary<string, object> ();
		internal static string path;

		internal static void load ( string file ) {
			path = file;
			_values.Clear ();
			if ( !File.Exists ( file ) ) { return; }
			foreach ( string line in File.ReadAllLines ( file ) ) {
				string[] kv = line.Split ( '\t' );
				_values[kv[0]] = kv[1] == "int" ? (object)int.Parse ( kv[2] ) : float.Parse ( kv[2], CultureInfo.InvariantCulture );
			}
		}

		public static void Save () {
			Directory.CreateDirectory ( Path.GetDirectoryName ( Path.GetFullPath ( path ) ) );
			List<string> lines = new List<string> ();
			foreach ( KeyValuePair<string, object> kv in _values ) {
				lines.Add ( kv.Key + "\t" + ( kv.Value is int ? "int" : "float" ) + "\t" + Convert.ToString ( kv.Value, CultureInfo.InvariantCulture ) );
			}
			File.WriteAllLines ( path, lines );
		}

		public static int GetInt ( string key ) { return GetInt ( key, 0 ); }
		public static int GetInt ( string key, int defaultValue ) { object v; return _values.TryGetValue ( key, out v ) && v is int ? (int)v : defaultValue; }
		public static void SetInt ( string key, int value ) { _values[key] = value; }
		public static float GetFloat ( string key ) { object v; return _values.TryGetValue ( key, out v ) && v is float ? (float)v : 0; }
		public static void SetFloat ( string key, float value ) { _values[key] = value; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel ( int index ) { EngineHost.levelToLoad = index; }
		public static void LoadLevel ( string name ) { EngineHost.levelToLoad = EngineHost.sceneIndex ( name ); }
		/// <summary>
		/// This prints the address instead of opening it, as Unity does.
		/// </summary>
		public static void OpenURL ( string url ) { EngineHost.output ( "OpenURL " + url ); }
		public static void Quit () { EngineHost.quit = true; }
	}
}

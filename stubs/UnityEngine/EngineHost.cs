// Stand-in for the Unity player loop, scene loading and touch screen: the host side that the start (example/) and the
// tests drive. It builds the scenes it is handed, steps fixed frames and feeds touches, clicks and OnGUI presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine {
	public static class EngineHost {
		public const float frameTime = 0.02f;
		public static Action<string> output = Console.WriteLine;
		public static bool quit;

		static List<GameObject> _objects = new List<GameObject> ();
		static List<Object> _toDestroy = new List<Object> ();
		static List<Coroutine> _coroutines = new List<Coroutine> ();
		static HashSet<Tuple<Collider2D, Collider2D>> _contacts = new HashSet<Tuple<Collider2D, Collider2D>> ();
		static Dictionary<Tuple<Type, string>, MethodInfo> _methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();
		static Tuple<string, Action>[] _scenes = new Tuple<string, Action>[0];
		static bool _building;
		internal static int levelToLoad = -1;
		internal static List<string> guiButtons = new List<string> ();
		internal static string guiClick;

		/*** for the start and the tests ***/
		public static void setScenes ( params Tuple<string, Action>[] scenes ) { _scenes = scenes; }

		// a new run: no scene, time and touches at zero, player prefs read from the file at prefsPath
		public static void reset ( string prefsPath ) {
			foreach ( GameObject go in _objects ) { go.destroyed = true; }
			_objects.Clear (); _toDestroy.Clear (); _coroutines.Clear (); _contacts.Clear (); Input.touches.Clear ();
			Time.time = 0; Time.timeScale = 1; quit = false; levelToLoad = -1;
			PlayerPrefs.load ( prefsPath );
		}

		public static void loadLevel ( int index ) { levelToLoad = index; loadPending (); }

		// one frame: Start, collisions, Update, coroutines, OnGUI, then destroyed objects go and a level asked for loads
		public static void frame () {
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach ( GameObject go in _objects.ToArray () ) {
				foreach ( Component c in go.components.ToArray () ) { if ( c is MonoBehaviour ) { scripts.Add ( (MonoBehaviour)c ); } }
			}
			foreach ( MonoBehaviour s in scripts ) {
				if ( s.isActiveAndEnabled && !s.started ) { s.started = true; call ( s, "Start" ); }
			}
			collide ();
			foreach ( MonoBehaviour s in scripts ) {
				if ( s.isActiveAndEnabled && s.started ) { call ( s, "Update" ); }
			}
			foreach ( Coroutine c in _coroutines.ToArray () ) {
				if ( !c.owner || !c.owner.gameObject.activeInHierarchy ) { _coroutines.Remove ( c ); }
				else if ( Time.time >= c.resumeAt ) { _coroutines.Remove ( c ); resume ( c ); }
			}
			guiButtons.Clear ();
			foreach ( MonoBehaviour s in scripts ) {
				// OnGUI runs once per script a frame here, unlike Unity, which calls it once per
				// GUI event, several times a frame.
				if ( s.isActiveAndEnabled ) { call ( s, "OnGUI" ); }
			}
			guiClick = null;
			foreach ( Object o in _toDestroy ) { remove ( o ); }
			_toDestroy.Clear ();
			if ( loadPending () ) { frame (); }
		}

		public static void run ( float seconds ) {
			for ( float t = 0; t < seconds - 1e-4f; t += frameTime ) { frame (); }
		}

		// touches in screen pixels, origin bottom left: one frame a phase
		public static void touch ( Vector2 from, Vector2 to, int movedFrames, int heldFrames ) {
			setTouch ( TouchPhase.Began, from );
			for ( int i = 1; i <= movedFrames; i++ ) { setTouch ( TouchPhase.Moved, from + ( to - from ) * ( (float)i / ( movedFrames + 1 ) ) ); }
			for ( int i = 0; i < heldFrames; i++ ) { setTouch ( TouchPhase.Stationary, to ); }
			setTouch ( TouchPhase.Ended, to );
			Input.touches.Clear ();
		}

		public static void tap ( float x, float y ) { touch ( new Vector2 ( x, y ), new Vector2 ( x, y ), 0, 0 ); }
		public static void hold ( float x, float y, float seconds ) { touch ( new Vector2 ( x, y ), new Vector2 ( x, y ), 0, (int)Math.Round ( seconds / frameTime ) ); }
		public static void swipe ( float x1, float y1, float x2, float y2 ) { touch ( new Vector2 ( x1, y1 ), new Vector2 ( x2, y2 ), 2, 0 ); }

		static void setTouch ( TouchPhase phase, Vector2 position ) {
			Input.touches.Clear ();
			Input.touches.Add ( new Touch { phase = phase, position = position } );
			frame ();
		}

		// clicks the active NGUI button at path (NAME or PARENT/NAME), then runs a frame
		public static bool click ( string path ) {
			foreach ( GameObject go in activeObjects () ) {
				UIEventListener listener = go.GetComponent<UIEventListener> ();
				if ( listener != null && named ( go, path ) ) {
					if ( listener.onClick != null ) { listener.onClick ( go ); }
					frame ();
					return true;
				}
			}
			return false;
		}

		// presses the OnGUI button labelled text in the next frame
		public static void gui ( string text ) {
			guiClick = text;
			frame ();
		}

		// what is on screen: the level, each active object (name, tag, screen position), OnGUI buttons, label texts
		public static string show () {
			StringBuilder s = new StringBuilder ( "level " + Application.loadedLevelName + "\n" );
			foreach ( GameObject go in activeObjects () ) {
				Vector3 p = Camera.main.WorldToScreenPoint ( go.transform.position );
				s.AppendFormat ( "{0} [{1}] at {2:F0} {3:F0}\n", path ( go ), go.tag, p.x, p.y );
			}
			foreach ( string b in guiButtons ) { s.Append ( "gui \"" + b + "\"\n" ); }
			foreach ( GameObject go in activeObjects () ) {
				UILabel label = go.GetComponent<UILabel> ();
				if ( label != null ) { s.Append ( "label " + go.name + ": " + label.text + "\n" ); }
			}
			return s.ToString ();
		}

		public static string path ( GameObject go ) { return go.transform.parent == null ? go.name : path ( go.transform.parent.gameObject ) + "/" + go.name; }

		static bool named ( GameObject go, string p ) {
			string full = path ( go );
			return full == p || full.EndsWith ( "/" + p );
		}

		// a prefab is an asset: out of the scene until instantiated
		public static GameObject asPrefab ( GameObject go ) {
			_objects.Remove ( go );
			foreach ( Transform child in go.transform.children ) { asPrefab ( child.gameObject ); }
			return go;
		}

		/*** engine side ***/
		internal static void add ( GameObject go ) { _objects.Add ( go ); }

		internal static List<GameObject> activeObjects () { return _objects.FindAll ( go => !go.destroyed && go.activeInHierarchy ); }

		internal static int sceneIndex ( string name ) { return Array.FindIndex ( _scenes, s => s.Item1 == name ); }

		// builds the level asked for; its first frame follows
		static bool loadPending () {
			if ( levelToLoad < 0 ) { return false; }
			int index = levelToLoad;
			levelToLoad = -1;
			foreach ( GameObject go in _objects.ToArray () ) { unload ( go ); }
			_objects.Clear (); _coroutines.Clear (); _contacts.Clear (); guiButtons.Clear ();
			Application.loadedLevel = index;
			Application.loadedLevelName = _scenes[index].Item1;
			_building = true;
			_scenes[index].Item2 ();
			_building = false;
			foreach ( GameObject go in _objects.ToArray () ) {
				if ( go.transform.parent == null ) { activate ( go ); }
			}
			return true;
		}

		// Awake and OnEnable of every script now active under go
		internal static void activate ( GameObject go ) {
			if ( !go.activeInHierarchy ) { return; }
			foreach ( Component c in go.components.ToArray () ) {
				if ( c is MonoBehaviour && ( (MonoBehaviour)c ).enabled ) { wake ( (MonoBehaviour)c ); }
			}
			foreach ( Transform child in go.transform.children.ToArray () ) { activate ( child.gameObject ); }
		}

		internal static void wake ( MonoBehaviour s ) {
			if ( _building || !_objects.Contains ( s.gameObject ) ) { return; }
			if ( !s.awoken ) { s.awoken = true; call ( s, "Awake" ); }
			call ( s, "OnEnable" );
		}

		// calls a script's method by name, whatever its access; an exception is logged and the frame goes on
		internal static bool call ( Component target, string name, params object[] args ) {
			Tuple<Type, string> key = Tuple.Create ( target.GetType (), name );
			MethodInfo m;
			if ( !_methods.TryGetValue ( key, out m ) ) {
				for ( Type t = key.Item1; m == null && t != null; t = t.BaseType ) {
					m = t.GetMethod ( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				}
				_methods[key] = m;
			}
			if ( m == null || m.GetParameters ().Length != args.Length ) { return false; }
			try { m.Invoke ( target, args ); }
			catch ( TargetInvocationException e ) { output ( "Exception in " + target.GetType ().Name + "." + name + ": " + e.InnerException ); }
			return true;
		}

		internal static void resume ( Coroutine c ) {
			try {
				if ( !c.routine.MoveNext () ) { return; }
			}
			catch ( Exception e ) { output ( "Exception in coroutine of " + c.owner.GetType ().Name + ": " + e ); return; }
			// Only WaitForSeconds delays a resume here. Any other yielded value, a Coroutine too,
			// resumes next frame, unlike Unity, which waits for a yielded coroutine to finish.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + ( wait == null ? 0 : wait.seconds );
			_coroutines.Add ( c );
		}

		internal static void destroy ( Object o ) { _toDestroy.Add ( o ); }

		static void remove ( Object o ) {
			// A component destroyed alone gets no OnDestroy here, unlike Unity, which calls
			// OnDestroy on a script destroyed by itself.
			if ( o is Component ) { ( (Component)o ).gameObject.components.Remove ( (Component)o ); o.destroyed = true; return; }
			GameObject go = (GameObject)o;
			foreach ( Transform child in go.transform.children.ToArray () ) { remove ( child.gameObject ); }
			unload ( go );
			_objects.Remove ( go );
		}

		// the object goes: OnDestroy of its scripts that woke, as in the engine
		static void unload ( GameObject go ) {
			if ( go.destroyed ) { return; }
			foreach ( Component c in go.components.ToArray () ) {
				if ( c is MonoBehaviour && ( (MonoBehaviour)c ).awoken ) { call ( c, "OnDestroy" ); }
			}
			go.destroyed = true;
		}

		internal static List<BoxCollider2D> colliders ( bool bodiesOnly ) {
			List<BoxCollider2D> list = new List<BoxCollider2D> ();
			foreach ( GameObject go in activeObjects () ) {
				foreach ( Component c in go.components ) {
					BoxCollider2D box = c as BoxCollider2D;
					// Triggers and boxes with no Rigidbody2D above them are left out. So a body
					// never hits a static collider and no OnTriggerEnter2D is sent, unlike Unity.
					if ( box != null && box.enabled && !( bodiesOnly && ( box.isTrigger || go.GetComponentInParent<Rigidbody2D> () == null ) ) ) { list.Add ( box ); }
				}
			}
			return list;
		}

		// bodies whose boxes start to overlap get OnCollisionEnter2D, each told of the other
		static void collide () {
			List<BoxCollider2D> boxes = colliders ( true );
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>> ();
			List<Tuple<Collider2D, Collider2D>> began = new List<Tuple<Collider2D, Collider2D>> ();
			for ( int i = 0; i < boxes.Count; i++ ) {
				for ( int j = i + 1; j < boxes.Count; j++ ) {
					Vector2 amin, amax, bmin, bmax;
					boxes[i].bounds ( out amin, out amax );
					boxes[j].bounds ( out bmin, out bmax );
					if ( amin.x >= bmax.x || bmin.x >= amax.x || amin.y >= bmax.y || bmin.y >= amax.y ) { continue; }
					Tuple<Collider2D, Collider2D> pair = Tuple.Create<Collider2D, Collider2D> ( boxes[i], boxes[j] );
					now.Add ( pair );
					if ( !_contacts.Contains ( pair ) ) { began.Add ( pair ); }
				}
			}
			_contacts = now;
			foreach ( Tuple<Collider2D, Collider2D> pair in began ) {
				tell ( pair.Item1.gameObject, pair.Item2.gameObject );
				tell ( pair.Item2.gameObject, pair.Item1.gameObject );
			}
		}

		static void tell ( GameObject go, GameObject other ) {
			foreach ( Component c in go.components.ToArray () ) { call ( c, "OnCollisionEnter2D", new Collision2D { gameObject = other } ); }
		}
	}
}

// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): not the engine, a plain replacement with the members the game's scripts call. Lifecycle callbacks are
// found by name, whatever their access; EngineHost.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	public class Object {
		string _name;
		internal bool destroyed;

		public string name {
			get { return this is Component ? ( (Component)this ).gameObject.name : _name; }
			set { _name = value; }
		}

		// a destroyed object equals null, as in the engine
		public static implicit operator bool ( Object o ) { return !ReferenceEquals ( o, null ) && !o.destroyed; }
		public static bool operator == ( Object a, Object b ) { return a ? ReferenceEquals ( a, b ) : !b; }
		public static bool operator != ( Object a, Object b ) { return !( a == b ); }

		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static void Destroy ( Object obj ) { EngineHost.destroy ( obj ); }

		public static Object FindObjectOfType ( Type type ) {
			foreach ( GameObject go in EngineHost.activeObjects () ) {
				foreach ( Component c in go.components ) {
					if ( type.IsInstanceOfType ( c ) ) { return c; }
				}
			}
			return null;
		}

		// a deep copy of the original's object and its children; references inside it point at the copies
		public static Object Instantiate ( Object original, Vector3 position, Quaternion rotation ) {
			GameObject source = original is Component ? ( (Component)original ).gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = cloneTree ( source, null, copies );
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach ( Object c in copies.Values ) {
				if ( c is Component ) { pointAtCopies ( c, copies ); }
			}
			EngineHost.activate ( copy );
			return copies[original];
		}

		static GameObject cloneTree ( GameObject source, Transform parent, Dictionary<Object, Object> copies ) {
			GameObject copy = new GameObject ( source.name ) { tag = source.tag, layer = source.layer, _active = source._active };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.setLocal ( parent, source.transform.localPosition, source.transform.localAngle );
			foreach ( Component c in source.components ) {
				if ( c is Transform ) { continue; }
				// Unlike Unity, which copies only serialized fields when it instantiates,
				// MemberwiseClone copies every field of the component, private and non-serialized
				// ones included.
				Component cc = (Component)c.MemberwiseClone ();
				cc.gameObject = copy;
				if ( cc is MonoBehaviour ) { ( (MonoBehaviour)cc ).awoken = ( (MonoBehaviour)cc ).started = false; }
				copy.components.Add ( cc );
				copies[c] = cc;
			}
			foreach ( Transform child in source.transform.children ) { cloneTree ( child.gameObject, copy.transform, copies ); }
			return copy;
		}

		static void pointAtCopies ( Object c, Dictionary<Object, Object> copies ) {
			for ( Type t = c.GetType (); t.Assembly != typeof ( Object ).Assembly; t = t.BaseType ) {
				foreach ( FieldInfo f in t.GetFields ( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
					object v = f.GetValue ( c );
					Object copy;
					// Only fields that hold a single object or an array are pointed at the copies;
					// Unity also remaps references inside serialized List fields, which here keep
					// pointing at the originals.
					if ( v is Object && copies.TryGetValue ( (Object)v, out copy ) ) { f.SetValue ( c, copy ); }
					else if ( v is Array && typeof ( Object ).IsAssignableFrom ( f.FieldType.GetElementType () ) ) {
						Array a = (Array)( (Array)v ).Clone ();
						for ( int i = 0; i < a.Length; i++ ) {
							if ( a.GetValue ( i ) != null && copies.TryGetValue ( (Object)a.GetValue ( i ), out copy ) ) { a.SetValue ( copy, i ); }
						}
						f.SetValue ( c, a );
					}
				}
			}
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool _active = true;

		public GameObject ( string name ) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add ( transform );
			EngineHost.add ( this );
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public void SetActive ( bool value ) {
			bool was = activeInHierarchy;
			_active = value;
			if ( !was && activeInHierarchy ) { EngineHost.activate ( this ); }
		}

		public bool CompareTag ( string t ) { return tag == t; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add ( c );
			if ( c is MonoBehaviour && activeInHierarchy ) { EngineHost.wake ( (MonoBehaviour)(object)c ); }
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach ( Component c in components ) {
				if ( c is T ) { return c as T; }
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : class {
			if ( !activeInHierarchy ) { return null; }
			T c = GetComponent<T> ();
			foreach ( Transform child in transform.children ) {
				if ( c != null ) { break; }
				c = child.gameObject.GetComponentInChildren<T> ();
			}
			return c;
		}

		public T GetComponentInParent<T> () where T : class {
			T c = GetComponent<T> ();
			return c != null || transform.parent == null ? c : transform.parent.gameObject.GetComponentInParent<T> ();
		}

		// calls the method on every script of this object, whatever its access
		public void SendMessage ( string methodName ) {
			bool received = false;
			foreach ( Component c in components.ToArray () ) {
				received |= EngineHost.call ( c, methodName );
			}
			// Unity reports a missing receiver as an error; this stub writes a plain log message
			// instead.
			if ( !received ) { Debug.Log ( "SendMessage " + methodName + " has no receiver!" ); }
		}

		public static GameObject Find ( string name ) {
			foreach ( GameObject go in EngineHost.activeObjects () ) {
				if ( go.name == name ) { return go; }
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag ( string tag ) {
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return EngineHost.activeObjects ().FindAll ( go => go.tag == tag ).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T> (); }
		public T GetComponentInParent<T> () where T : class { return gameObject.GetComponentInParent<T> (); }
	}

	public class Behaviour : Component {
		bool _enabled = true;
		public bool enabled {
			get { return _enabled; }
			set {
				bool was = _enabled;
				_enabled = value;
				if ( !was && value && this is MonoBehaviour && gameObject.activeInHierarchy ) { EngineHost.wake ( (MonoBehaviour)this ); }
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && gameObject && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine ( IEnumerator routine ) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			EngineHost.resume ( c );
			return c;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds ( float seconds ) { this.seconds = seconds; }
	}

	// position and rotation relative to the parent; rotations are about z
	public class Transform : Component {
		Vector3 _local;
		internal float localAngle;
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();

		internal void setLocal ( Transform parent, Vector3 local, float angle ) {
			if ( _parent != null ) { _parent.children.Remove ( this ); }
			_parent = parent;
			if ( parent != null ) { parent.children.Add ( this ); }
			_local = local;
			localAngle = angle;
		}

		// keeps the world position, as the engine does
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				float a = angle;
				setLocal ( value, _local, 0 );
				position = p;
				localAngle = a - parentAngle;
			}
		}

		float parentAngle { get { return _parent == null ? 0 : _parent.angle; } }
		float angle { get { return parentAngle + localAngle; } }

		static Vector3 rotate ( Vector3 v, float degrees ) {
			double r = degrees * Math.PI / 180, c = Math.Cos ( r ), s = Math.Sin ( r );
			return new Vector3 ( (float)( v.x * c - v.y * s ), (float)( v.x * s + v.y * c ), v.z );
		}

		public Vector3 localPosition { get { return _local; } set { _local = value; } }

		public Vector3 position {
			get { return _parent == null ? _local : _parent.position + rotate ( _local, _parent.angle ); }
			set { _local = _parent == null ? value : rotate ( value - _parent.position, -_parent.angle ); }
		}

		public Quaternion localRotation { get { return Quaternion.Euler ( 0, 0, localAngle ); } }
		/// <summary>
		/// Only the z angle of the given rotation is kept; Unity applies the full three-dimensional
		/// rotation.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.Euler ( 0, 0, angle ); } set { localAngle = value.angle - parentAngle; } }
		public Vector3 up { get { return rotate ( Vector3.up, angle ); } }
	}
}

using UnityEngine;
using System.Reflection;

// lays out a scene's objects and Inspector values in code, as the editor's scene files would; art is blank
public class SceneBuilder {
	
	protected static GameObject obj ( string name, GameObject parent, float x = 0, float y = 0, bool active = true ) {
		GameObject go = new GameObject ( name );
		if ( parent != null ) { go.transform.parent = parent.transform; }
		go.transform.localPosition = new Vector3 ( x, y );
		go.SetActive ( active );
		return go;
	}
	
	protected static GameObject label ( string name, GameObject parent, string text ) {
		GameObject go = obj ( name, parent );
		go.AddComponent<UILabel> ().text = text;
		return go;
	}
	
	protected static BoxCollider2D box ( GameObject go, float width, float height, bool trigger ) {
		BoxCollider2D b = go.AddComponent<BoxCollider2D> ();
		b.size = new Vector2 ( width, height );
		b.isTrigger = trigger;
		return b;
	}
	
	protected static Delay delay ( GameObject go, float seconds, string funcName, delayType call, bool enabled ) {
		Delay d = go.AddComponent<Delay> ();
		d.delaySeconds = seconds;
		d.funcName = funcName;
		d.Call = call;
		d.enabled = enabled;
		return d;
	}
	
	// a private [SerializeField] set in the Inspector
	protected static void inspector ( object target, string field, object value ) {
		target.GetType ().GetField ( field, BindingFlags.Instance | BindingFlags.NonPublic ).SetValue ( target, value );
	}
	
	// a sprite animation state manager on go, with one animator child for each state, the first one the default
	protected static void animations ( GameObject go, params string[] names ) {
		GameObject[] states = new GameObject[names.Length];
		for ( int i = 0; i < names.Length; i++ ) {
			states[i] = obj ( names[i], go );
			states[i].AddComponent<SpriteRenderer> ();
			tallelio_SpriteAnimator animator = states[i].AddComponent<tallelio_SpriteAnimator> ();
			animator.uniqueName = names[i];
			animator.sprites = new Sprite[] { new Sprite { name = names[i] + "_0" }, new Sprite { name = names[i] + "_1" } };
		}
		go.AddComponent<tallelio_SpriteAnimationState_Manager> ().states = states;
	}
}

// Stand-in for the two NGUI classes the game's scripts use (UIEventListener, UILabel): not NGUI, a plain replacement.
// A click on a button object (EngineHost.click) calls its onClick.
using UnityEngine;

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate ( GameObject go );
	public VoidDelegate onClick;

	public static UIEventListener Get ( GameObject go ) {
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		return listener != null ? listener : go.AddComponent<UIEventListener> ();
	}
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

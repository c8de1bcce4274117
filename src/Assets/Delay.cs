using UnityEngine;

public class Delay : MonoBehaviour {
	public string Description = "(Optional)";
	public string UniqueName	= "(Optional)";
	
	public float delaySeconds;								// delay time
	private float _dTime;									// used internally for timing purpose
	
	public delegate void eventDelegate ();					// delegate type
	[HideInInspector]
	public eventDelegate delayCallBack;						// delegate
	
	private bool _localState;								// used for internal off and on mechanism
	
	public delayType Call 		= delayType.OneTime;		// set your call mode as OneTime or Repeat
	
	public GameObject gObject;								// gameObject that has the function you want to call, 
															// can be self too
	public string funcName;									// function to call
	
	void Start () {
		if ( !gObject ) { gObject = gameObject; }
	}
	
	void OnEnable () {
		startDelay();
	}
	
	public void resetTimer () {
		_dTime = delaySeconds;
	}
	
	public void setDelay ( float seconds ) {
		delaySeconds = seconds;
	}
	
	public void setGameObject ( GameObject g ) {
		gObject = g;
	}
	
	public void startDelay () {
		resetTimer ();
	}
	
	void Update () {
		updateTimer ();
	}
	
	void updateTimer () {
		if ( _dTime > 0 )
		{
			_dTime -= Time.deltaTime;
		}
		else
		{
			if ( delayCallBack != null ) { delayCallBack (); }
			
			if ( funcName != null ) { gObject.SendMessage ( funcName ); }
			
			resetTimer ();
			
			if ( Call == delayType.OneTime ) { enabled = false; }
		}
	}
	
	public float getTimeLeft () {
		return _dTime < delaySeconds ? _dTime : 0;
	}
}

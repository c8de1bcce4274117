using UnityEngine;

public class InputManager : MonoBehaviour {
	
	/*** Public Members ***/
	public delegate void touchEventDelegate();					// delegate type for touch events
	/// <summary>
	/// These are static, so subscriptions are shared by all instances and outlive this component.
	/// Each call site null-checks because invoking a delegate with no subscribers throws.
	/// </summary>
	public static touchEventDelegate TouchBegin;				// delegate variable to TouchBegin
	public static touchEventDelegate TouchMoved;				// delegate variable to TouchMoved
	public static touchEventDelegate TouchEnded;				// delegate variable to TouchEnded
	
	public static touchEventDelegate HoldCallBack;				// delegate variable to HoldCallBack
	public static touchEventDelegate TapCallBack;				// delegate variable to TapCallBack
	[SerializeField]
	private Delay tapTimer;										// timer for tapping
	/***********************/
	
	/*** Private Members ***/
	private float tapTime;										// tap time for tapping
	private bool _mouseHeldDown;								// flag to check if the mouse is being held down
	private static Vector3 _position;							// position of the cursor
	private static Vector3 _worldPosition;						// world position of the cursor
	/***********************/
	
	
	/*** Surface Management Members ***/
	/** Properties **/
	[SerializeField] private float surfaceHeightOffset = 1.0f;	// render surface is not always at 0.0f. this is the value it. this is the z offset
	private static float _surfaceOffset;						// z offset. check above comments
	/*** end surface management code ***/
	
	
	/*** Delta Management Code ***/
	/** Properties **/
	private Vector3 _deltaPosition = new Vector3();				// the difference in position of touch in 1 frame
	private Vector3 _lastPosition = new Vector3();				// last position of the finger
	/*** End Delta Management ***/
	
	/*** Touch Management Code ***/
	/** Properties **/
	private Flag _touchended = new Flag(state.CLOSED);			// flag to detect touch end
	private Flag _wasTapped = new Flag(state.CLOSED);			// flag to detect if it was a touch instead of touch and hold
	private string DebugData = "None";							// some debug data to know what's going on in the input
	/*** End Touch Management ***/
	
	/*** Start Up Code ***/
	void Start () {
		StandardHelper.debugAddToExemptList( this );			// add yourself to the debug exempt list
/*** Surface Management Code ***/
		// VERY IMPORTANT SHOULD BE INITIALISED IN START, SINCE IT RELIES ON OTHER CLASSES
		setSurfaceHeightOffset ( surfaceHeightOffset );			// setup the surface heigh for cam->Screen To World Point
/*** Surface Management Code End ***/
		
		tapTime = 0.08f;
		DebugData = "USING ANDROID CODE";						// simple debug code that says what plateform input management is using
		
		// tapTime is fixed to 0.08 s just above, so a touch lifted within 80 ms counts as a tap
		// and anything longer as a hold.
		tapTimer.setDelay ( tapTime );							// intiailise tap timer with the required delay in seconds
		tapTimer.funcName = "delaycllbk_tapExpired";			// bind the callback to the above function when this timer is expired
		
		_lastPosition = getInputPosition ();					// initialise last position for the first time
	}
	/*** End Start Up Code ***/
	
	/*** OnGUI Code ***/
	void OnGUI () {
	}
	/*** End OnGUI Code ***/
	
	/*** Update Code ***/
	void Update () {
		
		// Only the first touch is read. Stationary and Canceled fall to default, and getInputPhase
		// reports Canceled when nothing touches, so idle frames fire no event.
		switch ( getInputPhase () ){
			case TouchPhase.Began:
				touchBegin ();
				break;
			
			case TouchPhase.Moved:
				touchMoved ();
				break;
			
			case TouchPhase.Ended:
				touchEnded ();
				break;
			
			default:
				break;
		}
	}
	/*** End Update Code ***/
	
/*** Surface Management Code ***/
	
	/*** Static Functions ***/
	public static Vector3 getInputPosition(){
		// With no touch this returns (0,0,0), which callers cannot tell apart from a touch at the
		// screen's bottom-left corner.
		_position = new Vector3 ( 0, 0, 0 );
			
		if ( isTouching () ) {
			_position = new Vector3 ( Input.GetTouch ( 0 ).position.x,
		                                           Input.GetTouch ( 0 ).position.y,
		                                           0.0f );
		}

		return _position;
	}
	
	public static Vector3 getWorldInputPosition(){
		_worldPosition = getInputPosition ();
		// ScreenToWorldPoint takes z as the distance in front of the camera, so a
		// surfaceHeightOffset of 1.0 places the point one world unit from it. Needs a camera
		// tagged MainCamera.
		_worldPosition.z = _surfaceOffset;
		return Camera.main.ScreenToWorldPoint ( _worldPosition );
	}
	
	// call this function to change the depth of surface
	public static void setSurfaceHeightOffset( float z ){
		// The offset is static and shared by every InputManager, so the last one to run Start sets
		// it.
		_surfaceOffset = z;
	}
	/*** End Static Functions ***/
	
/*** End Surface Management Code ***/

	
/*** Touch Management Code ***/
	/*** Touch Events ***/
	/*** Touch Began ***/
	private void touchBegin(){
		initiateTapTimer ();								// start touch timer
		if ( TouchBegin != null ) { TouchBegin (); }		// tell everyone who is subscribed to this that touch has began
		StandardHelper.debugOut ( "touch beginned", this );
		DebugData = "touchBegan";
	}
	/*** End Touch Began ***/
	
	/*** Touch Moved ***/
	private void touchMoved(){
		StandardHelper.debugOut ( "touch moved", this );
		if ( TouchMoved != null ) { TouchMoved (); }		// tell everyone who is subscribed to this that touch has moved
		DebugData = "touchMoved";
	}
	/*** End Touch Moved ***/
	
	/*** Touch Ended ***/
	private void touchEnded(){
		StandardHelper.debugOut ( "touch ended ", this );
		// For the same release, TapCallBack subscribers always run before TouchEnded subscribers.
		if ( tapCheck () ){
			touchTap ();
		}
		
		if ( TouchEnded != null ) { TouchEnded (); }		// tell everyone who is subscribed to this that touch has ended
		
		DebugData = "touchEnded";
	}
	/*** End Touch Ended ***/
	
	private void touchHeld(){
		StandardHelper.debugOut ( "touch held ", this );
		DebugData = "touchHeld";
		
		if ( HoldCallBack != null ) { HoldCallBack (); }		// tell everyone who is subscribed to this that touch was held
	}
	
	private void touchTap(){
		StandardHelper.debugOut ( "touch tapped", this );
		DebugData = "Tapped";
		
		if ( TapCallBack != null ) { TapCallBack (); }			// tell everyone who is subscribed to this that touch was tapped
	}
	/*** End Touch Events ***/
	
	/*** tapCheck functions ***/
	private bool tapCheck() {
		if ( _wasTapped.checkState ( state.OPEN ) ) {			// if took time was less than interval
			turnOffTapTimer ();
			return true;
		}
		
		return false;
	}
	
	private void turnOffTapTimer() {
		tapTimer.resetTimer ();									// reset timer 
		tapTimer.enabled = false;								// stop the timer
		_wasTapped.closeFlag ();								// since user must have lifted the finger within the tap time
	}
	
	/// <summary>
	/// Opens the tap window. If the touch ends before tapTimer runs delaycllbk_tapExpired,
	/// touchEnded reports a tap; otherwise the expiry reports a hold and closes the flag.
	/// </summary>
	private void initiateTapTimer(){
		tapTimer.enabled = true;								// start the timer, since an event just began
		_wasTapped.openFlag ();									// counts as a tap until the timer expires
	}
	
	// call back function
	public void delaycllbk_tapExpired() {
		touchHeld ();											// exec hold callback since user held the touch longer than the tap time
		_wasTapped.closeFlag ();
	}
	
	/*** End tapCheck functions ***/
	
	/*** End Touch Management Code ***/
	
	/*** Input Data Acquisition Code ***/
	/* getInputPhase: gets if touch began, ended, moved, etc. takes is touching into account
	 * element suitable for second play
	 * @return - TouchPhase at the given instant
	 */
	private TouchPhase getInputPhase(){
		TouchPhase phase = TouchPhase.Canceled;
		if ( isTouching () ) {
			phase = Input.GetTouch ( 0 ).phase;
		}	
		return phase;
	}
	
	/* isTouching: checks whether there is any touch happening on the surface
	 * element suitable for second play
	 */
	private static bool isTouching(){
		if ( Input.touchCount  > 0 ) { return true; }
		return false;
	}
	/*** End Input Data Acquisition Code ***/
	
/*** Non Suitable For Android, Helper Functions ***/
	
	/*** Mouse Management ***/
	private void updateMouseButtonState(){
		// Down is checked before up, so a press and release in the same frame leaves the flag
		// false.
		if ( Input.GetMouseButtonDown( (int)MouseButton.LeftMouse ) ) {
			_mouseHeldDown = true;
		}
		
		if( Input.GetMouseButtonUp( (int)MouseButton.LeftMouse ) ){
			_mouseHeldDown = false;
		}
	}
	/*** End Mouse Management ***/
	
	/*** Delta Management Code ***/
	private void setDeltaPosition ( Vector3 position ) {
		_deltaPosition = position;
	}
	
	private Vector3 getDeltaPosition () {
		return _deltaPosition;
	}
	
	private void updateDelta () {
		// Delta is last minus current, the reverse of the finger's motion: moving from x=100 to
		// x=110 gives delta.x = -10. With no touch the position reads (0,0,0), so lifting at x=110
		// gives delta.x = 110.
		setDeltaPosition ( _lastPosition - getInputPosition() );
		_lastPosition = getInputPosition ();
	}
	/*** End Delta Management Code ***/
	
	/*** Getter Functions ***/
	private bool getMouseButtonState(){
		return _mouseHeldDown;
	}
	/*** End Getter Functions ***/
	
/*** End Helper Functions ***/
}

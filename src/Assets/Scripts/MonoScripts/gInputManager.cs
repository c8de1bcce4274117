/*
 * Turns InputManager touch events into actions on the touched object and into four static swipe
 * notifications. A touch begin records the start point and raycasts for a vehicle, pedestrian or
 * pickup, kept in selectedGameObject. The next touch end measures the offset from that start and
 * handles swipes. A tap or hold makes the selected vehicle wait, or starts a pedestrian or pickup.
 * Handlers are attached in Start and detached in OnDestroy.
 */
using UnityEngine;

public class gInputManager : MonoBehaviour {
	
	/// <summary>
	/// Static, so any script can subscribe without a reference to this component. Updateswipe
	/// invokes these whenever a direction fires, even when nothing was touched.
	/// </summary>
	public static StandardHelper.eventDelegate SwipedRight;
	public static StandardHelper.eventDelegate SwipedLeft;
	public static StandardHelper.eventDelegate SwipedUp;
	public static StandardHelper.eventDelegate SwipedDown;

	public float slideThreshold = 5f;
	float _slideThreshold;

		
	GameObject selectedGameObject;
		
	Vector2 _touchStart;
	
	float screen_width;
	float standard_width = 1280f;

	Vector2 startPos ;
	Vector2 touchpos ;	
	Vector2 tocuhStartpos ;
	Vector2 touchEndPos ;
	
	string tagname;
	
	bool _justfinishedtouchend;
	
	public GameObject touchParticle;
	
	Vector3 selectedGameObjectPos;
	
	void Start(){
		
		InputManager.TouchBegin += onTouchBegin;

		InputManager.TouchEnded += onTouchEnded;

		InputManager.TouchMoved += onTouchMoved;

		InputManager.TapCallBack += onTouchTap;

		InputManager.HoldCallBack += onTouchHold;

		screen_width = Screen.width;

		// Scales the inspector value to screen width against a 1280-pixel reference, e.g. 5 on a
		// 640-wide screen gives 5*640/1280 = 2.5.
		_slideThreshold = slideThreshold * screen_width/standard_width;
		
		Debug.Log("THERSHOLD" + _slideThreshold);
		
		_touchStart = new Vector2(-1,-1);
	}
	
	/// <summary>
	/// Detaches every handler added in Start. The InputManager events are static, so without this
	/// they would keep calling into this component after it is destroyed.
	/// </summary>
	void OnDestroy(){
		InputManager.TouchBegin -= onTouchBegin;
		InputManager.TouchEnded -= onTouchEnded;
		InputManager.TouchMoved -= onTouchMoved;
		InputManager.TapCallBack -= onTouchTap;
		InputManager.HoldCallBack -= onTouchHold;
	}
	
	void Update () {
		if(_isScreenTouched()){
			
		}
	}
	
	void createtouchGlow(Vector2 touchGlowPosition){
		Instantiate(touchParticle,touchGlowPosition,Quaternion.identity);
		
		Debug.Log("Instantiated glow");
		Debug.Log("pos :" + touchGlowPosition);
	}
	
	void touchGlow(vehicleLogic Vlogic){
		
		Vector3 v_pos = new Vector3(Vlogic.glowLocation.transform.position.x,Vlogic.glowLocation.transform.position.y,1);
		
		GameObject gobj = Instantiate(touchParticle, v_pos , Quaternion.identity) as GameObject;

		Debug.Log("glow " + gobj);

	}
	
	void vehicleBehaviour(){
			selectedGameObject.GetComponent<swipe_GameObjetHandle>().doWaitCallBack();
			checkDoubleTap(selectedGameObject);
			_resetSelected_gObject();	
	}
	
	void pedestrianBehaviour(){
			selectedGameObject.GetComponent<pedestrianLogic>().startMoving();
	}
	
	void pickupBehaviour(){
		selectedGameObject.GetComponent<starDrop>().StarTouched();
	}
	
	void _setSelected_gObject(GameObject gObject){
			selectedGameObject = gObject;
	}
	
	void _resetSelected_gObject(){
			selectedGameObject = null;
	}
	
	/// <summary>
	/// Converts the screen point to world space and casts a zero-length ray, so only a collider
	/// lying under the point can hit. An object with any other tag gives null, just like a miss.
	/// </summary>
	GameObject checkTouchedObject(Vector3 pos){

		Vector3 _pos;
				_pos = Camera.main.ScreenToWorldPoint(new Vector3(pos.x,pos.y));
		RaycastHit2D hit = Physics2D.Raycast(_pos,Vector2.zero);
		
		if(hit.collider!= null){
			if(hit.collider.gameObject.tag == TAG_DEF.vehicle_swipe || hit.collider.gameObject.tag == TAG_DEF.pedestrian || hit.collider.gameObject.tag == TAG_DEF.pickups ){
				Debug.Log("hit object");
				return hit.collider.gameObject;
			}
		}
		return null;

	}
	
	
	bool _isScreenTouched(){
		return Input.touchCount > 0 ;
	}
	
	void checkDoubleTap(GameObject gObject){
		
		if(Input.GetTouch(0).phase == TouchPhase.Stationary)
		{
			increase_tapCount(gObject);
		}
	}
	
	void callback_doubleTap(GameObject gObject){
		
		swipe_GameObjetHandle _swipeHndl = gObject.GetComponent<swipe_GameObjetHandle>();

		_swipeHndl.swipeCallBack();	
		
	}
	
	void enableDelay(){
	}
	
	public void reset_tapCount(){
	}
	
	/// <summary>
	/// The touched collider's parent must carry vehicleLogic. The swipe callback fires only on the
	/// tap where tapCount becomes exactly 2; later taps keep counting without firing it again,
	/// while showGlow runs on every tap.
	/// </summary>
	void increase_tapCount(GameObject gObject){
		vehicleLogic vl = gObject.transform.parent.GetComponent<vehicleLogic>();
		vl.tapCount ++;
		if(vl.tapCount == 2)
			callback_doubleTap(gObject);
		vl.showGlow();
	}
	

 	float findWorldPointX(Vector2 screenpoint){
		float point = Camera.main.ScreenToWorldPoint(new Vector3(screenpoint.x,0,0)).x;
		return point;
	}		
	
	float findWorldPointY(Vector2 screenpoint){
		float point = Camera.main.ScreenToWorldPoint(new Vector3(0,screenpoint.y,0)).y;
		return point;
	}
		
	void onTouchBegin(){
		tocuhStartpos = InputManager.getWorldInputPosition();
		_setSelected_gObject(checkTouchedObject(InputManager.getInputPosition()));
		_justfinishedtouchend = false;
	}
	
	void onTouchMoved(){
		
	}
	
	void onTouchEnded(){
			// _justfinishedtouchend is cleared in onTouchBegin, so only the first end event after
			// each begin runs Updateswipe.
			if(!_justfinishedtouchend){
						Updateswipe();
						_justfinishedtouchend = true;
			}
	}
	
	void onTouchTap(){
		VehicleWait();
	}
	
	void onTouchHold(){
		VehicleWait ();
	}
	
	void Updateswipe(){
		vehicleLogic Vlogic = null;
		
		touchEndPos = InputManager.getWorldInputPosition();
		
		Vector2 delta = touchEndPos-tocuhStartpos;
		
		if(selectedGameObject!=null){
			Vlogic = selectedGameObject.GetComponentInParent<vehicleLogic>();
			Debug.Log("vechile comp"+Vlogic);
		}
		
		// Each axis and sign is tested on its own against one world unit, so a diagonal can fire
		// two directions: delta (1.5, -2) fires right and down and offers both to the vehicle.
		// Offsets under one unit on both axes fire nothing.
		if(delta.x <= -1)        		// Left swipe
			{ 
				if (SwipedLeft!=null)
              		SwipedLeft();
				
				if(Vlogic!=null){
					VehicleSwipe(Vlogic,swipeDirection.left);
					touchGlow(Vlogic);
				}
			}
		if(delta.x >= 1)         		//  Right swipe
			{
                     if (SwipedRight != null)
						 	SwipedRight();
					
					if(Vlogic!=null){
						VehicleSwipe(Vlogic,swipeDirection.right);
						touchGlow(Vlogic);
					}
				
			}
		
		if(delta.y <= -1)        		// Down swipe
			{
                    if (SwipedDown != null)
                         	SwipedDown();
					
					if(Vlogic!=null){
						VehicleSwipe(Vlogic,swipeDirection.down);
						touchGlow(Vlogic);
					}
			}
		
		if(delta.y >= 1)         		// Up swipe
			{
				Debug.Log ("swipe Up");
                    if (SwipedUp != null)
                         	SwipedUp();
				
					if(Vlogic!=null){
						VehicleSwipe(Vlogic,swipeDirection.up);
						touchGlow(Vlogic);
					}
				
			}
		
		// Moves the origin to the end point so any later delta is measured from here.
		tocuhStartpos = touchEndPos;
	}
	
	
	
	/// <summary>
	/// Only a direction equal to the vehicle's possibleDir calls wasSwiped. The caller spawns the
	/// glow whatever the direction.
	/// </summary>
	void VehicleSwipe(vehicleLogic Vlogic,swipeDirection Direction){
		if(Vlogic.possibleDir == Direction){
			Vlogic.wasSwiped();
		}
	}
	
	/// <summary>
	/// Acts on the object picked at the last touch begin and does nothing if that raycast missed. A
	/// vehicle part waits and glows, a pedestrian starts moving, and a pickup gets StarTouched.
	/// </summary>
	void VehicleWait(){
		vehicleLogic Vlogic = null;
		if(selectedGameObject!=null){
			
			Vlogic = selectedGameObject.GetComponentInParent<vehicleLogic>();
			
			if(Vlogic!=null){
					Vlogic.doWait();
					touchGlow(Vlogic);
			}		
				
			if(selectedGameObject.tag == TAG_DEF.pedestrian){
				pedestrianBehaviour();
			}
			
			else if(selectedGameObject.tag == TAG_DEF.pickups){
				pickupBehaviour();
			}
			
		}
	}	
}

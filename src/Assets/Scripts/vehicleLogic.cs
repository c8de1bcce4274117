/*
 * Moves a vehicle every frame along the axis set by its spawnDir. It stops the vehicle while
 * another vehicle in the same direction lies within a short ray ahead, pauses it for a timed wait
 * after doWait, and keeps it at a faster speed once wasSwiped is called. On contact with crossing
 * traffic or a pedestrian it ends the game, spawns a single explosion and hands both vehicles to
 * the power-up manager. Per-frame work runs only while GameStateManager.shouldGameplayUpdateStop
 * is false.
 */
using UnityEngine;

public class vehicleLogic : MonoBehaviour {
	/// <summary>
	/// Static, so every vehicle shares it; it holds the midpoint of the most recent crash that
	/// called showExplosion.
	/// </summary>
	public static Vector2 explosionPoint;
	public GameObject rayOrigin;
	public GameObject explosion;
	public GameObject glowLocation;
	public int tapCount;
	
	[HideInInspector]GameObject gPwrMgr;
	public float waitTime = 10.0f;
	public float swipeSpeedIncreased = 10.0f;
	public float swipeModifier = 1.0f;
	public float speed = 1.0f;	
	public spawnDir spawnDir = spawnDir.NONE;
	public bool isSameLaneCollisionPossible = false;
	
	private bool canMove;
	private bool _swiped;
	private int layerMask = 1<<9;
	private bool _carAhead;
	
	public bool stopOnTap = true;
	public bool doCheckCarAhead = true;
	public bool debugDraw = false;
	public float carAheadStopDistance = 0.25f;
	public float spawnSafetyDistance = 1.0f;
	
	/// <summary>
	/// Maps spawnDir to the matching swipe direction, giving swipeDirection.none for any other
	/// spawnDir value.
	/// </summary>
	public swipeDirection possibleDir{
		get{
			return _possibleDirections();
		}
	}
	
	
	private Vector3 _frontCollisionRay;
	private Vector2 _rayDirForFrontCarDetection;
	private bool waitPlease;
	private float _timerWait;
	void Start () {
		layerMask = -layerMask;
		this.tag = TAG_DEF.vehicleGameObject;
		
		gPwrMgr = ((gPowerUpManager)FindObjectOfType(typeof(gPowerUpManager))).gameObject;
		if(!gPwrMgr){
			Debug.Log("No gPowerUpManager attached to gameobject on Scene");
		}
		
		canMove = true;
		_swiped = false;
		_carAhead = false;
		setupRay();
		onSpawn();
	}
	
	
	
	/// <summary>
	/// Moves the vehicle back against its travel direction by spawnSafetyDistance minus 0.1. With
	/// the default 1.0, a HORIZONTAL_RIGHT vehicle at x = 5 is placed at x = 4.1.
	/// </summary>
	private void onSpawn(){
		Vector2 initialLocation= new Vector2(0.0f, 0.0f);
		float diff = spawnSafetyDistance-0.1f;
		switch(this.spawnDir){
			case spawnDir.HORIZONTAL_RIGHT :
				initialLocation = new Vector2(transform.position.x -diff, transform.position.y);
			break;
			case spawnDir.HORIZONTAL_LEFT :
				initialLocation = new Vector2(transform.position.x +diff, transform.position.y);
			break;
			case spawnDir.VERTICAL_UP :
				initialLocation = new Vector2(transform.position.x, transform.position.y -diff);
			break;
			case spawnDir.VERTICAL_DOWN :
				initialLocation = new Vector2(transform.position.x, transform.position.y +diff);
			break;
		}
		transform.position = initialLocation;
	}
	
	
	/// <summary>
	/// Points the car-ahead ray along the travel direction, so only traffic in front is detected.
	/// </summary>
	private void setupRay(){
			switch(this.spawnDir){
			case spawnDir.HORIZONTAL_RIGHT :
				_rayDirForFrontCarDetection = Vector3.right;
			break;
			case spawnDir.HORIZONTAL_LEFT :
				_rayDirForFrontCarDetection = Vector3.left;
			break;
			case spawnDir.VERTICAL_UP :
				_rayDirForFrontCarDetection = Vector3.up;
			break;
			case spawnDir.VERTICAL_DOWN :
				_rayDirForFrontCarDetection = Vector3.down;
			break;
		}
	}
	
	/// <summary>
	/// The car-ahead check and the wait check run before moveUpdate, so movement uses this frame's
	/// flags.
	/// </summary>
	void Update () {
		if(!GameStateManager.shouldGameplayUpdateStop){
			if(doCheckCarAhead){
				checkForCarAhead();
			}
			if(stopOnTap){
				checkForWait();
			}
			moveUpdate();
		}
	}
	
	
	
	
	void OnCollisionEnter2D(Collision2D collided) {
		// While an extra life is active, contacts are ignored entirely.
		if(!GameStateManager.getState_ExtraLife()){
			GameObject collided_GameObject = collided.gameObject;
			// When same-lane collisions are not possible, only a vehicle with a different spawnDir
			// or a pedestrian ends the game, and any other contact returns early. Otherwise any
			// contact ends it.
			if(!isSameLaneCollisionPossible){
				if(collided.gameObject.tag == TAG_DEF.vehicleGameObject
					&& collided_GameObject.GetComponent<vehicleLogic>().spawnDir != this.spawnDir){
					//Vehicle rammed into a vehicle from a crossing lane
					GameStateManager.initiateGameOver();
					showExplosion(collided_GameObject);
				}else if(collided.gameObject.tag == TAG_DEF.pedestrian){
					//Vehicle rammed into a pedestrian
					GameStateManager.initiateGameOver();
					showExplosion(collided_GameObject);
				}else{
					return;
				}
			}else{
				GameStateManager.initiateGameOver();
				showExplosion(collided_GameObject);
			}

			
			// Disabling both colliders stops further collision callbacks between the crashed pair.
			this.GetComponent<BoxCollider2D>().enabled = false;
			collided.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gPwrMgr.GetComponent<gPowerUpManager>().addCrash_gObjectsToArray(this.gameObject);
			gPwrMgr.GetComponent<gPowerUpManager>().addCrash_gObjectsToArray(collided_GameObject);
			GetComponentInChildren<vehicleAnimationController>().startCrashed();
			if(collided_GameObject.GetComponentInChildren<vehicleAnimationController>())
				collided_GameObject.GetComponentInChildren<vehicleAnimationController>().startCrashed();
		}
	}
	
	
	private void showExplosion(GameObject gObj){
		// Example: vehicles at (0,0) and (2,2) give an explosion at (1,1).
		explosionPoint = (gObj.transform.position + transform.position) /2;//centre of the collision
		// Both vehicles in a crash receive OnCollisionEnter2D. The shared counter makes sure only
		// the first call instantiates an explosion.
		if(GameObjectTracker.NO_OF_EXPLOSION_SOFAR <1){
			Instantiate(explosion , explosionPoint , Quaternion.Euler(0,0,0));
			GameObjectTracker.NO_OF_EXPLOSION_SOFAR ++;
		}
	}
	
	/// <summary>
	/// Holds canMove false until _timerWait, which counts down in seconds, reaches zero. The
	/// countdown only advances while stopOnTap is true.
	/// </summary>
	private void checkForWait(){
		if(waitPlease){
			canMove = false;
			if(_timerWait <= 0){
				canMove = true;
				waitPlease = false;
			}else{
				_timerWait -= Time.deltaTime;
			}
		}
	}
	
	/// <summary>
	/// Calling this again while a wait is running restarts the full waitTime.
	/// </summary>
	public void doWait(){
		waitPlease = true;
		_timerWait = waitTime;
		GetComponentInChildren<vehicleAnimationController>().startToWait();
	}
	
	
	public void showGlow(){
		glowLocation.SetActive(true);
	}
	
	public void wasSwiped(){
		_swiped = true;
	}
	
	private void checkForCarAhead(){
		_frontCollisionRay = new Vector3(rayOrigin.transform.position.x, rayOrigin.transform.position.y, 0);
		RaycastHit2D hit2D = Physics2D.Raycast(_frontCollisionRay, _rayDirForFrontCarDetection, carAheadStopDistance, layerMask);
		if(debugDraw){
			Debug.DrawRay(_frontCollisionRay, _rayDirForFrontCarDetection * carAheadStopDistance);
		}
		if(hit2D.collider != null){
			// A hit counts as a car ahead only when it travels in the same direction, so crossing
			// traffic never stops this vehicle. The hit object is expected to carry vehicleLogic.
			if(hit2D.collider.gameObject.GetComponent<vehicleLogic>().spawnDir == this.spawnDir){
				_carAhead = true;
			}else{
				_carAhead = false;
			}
		}else{
			_carAhead = false;
		}
		if(_carAhead){
			Debug.Log("_carAhead");
		}
	}
	
	
	/// <summary>
	/// A car ahead blocks all movement, even for a swiped vehicle.
	/// </summary>
	private void moveUpdate(){
		if(!_carAhead){
			float mult = 0.0f;
			Vector2 movement = new Vector2(0.0f,0.0f);
			// A swipe takes precedence over the wait, so a swiped vehicle keeps moving at
			// swipeSpeedIncreased even while canMove is false. Example: with speed 1, no swipe and
			// a multiplier of 2, a HORIZONTAL_RIGHT vehicle moves at 2 units per second.
			if(_swiped){
				mult = swipeSpeedIncreased;
			}else if(canMove){
				mult = speed;
			}
			switch(this.spawnDir){
				case spawnDir.HORIZONTAL_RIGHT :
					movement = new Vector2(mult * 1, 0);
				break;
				case spawnDir.HORIZONTAL_LEFT :
					movement = new Vector2(-mult * 1, 0);
				break;
				case spawnDir.VERTICAL_UP :
					movement = new Vector2(0, mult * 1);
				break;
				case spawnDir.VERTICAL_DOWN :
					movement = new Vector2(0, -mult* 1);
				break;
			}
			movement = movement * GameStateManager.gameSpeedMultiplier;
			carMove(movement.x , movement.y);
		}
	}
	
	private void carMove(float x, float y){
		// The normal animation is restarted on every frame that the vehicle moves, which ends any
		// wait animation.
		if(x != 0 || y != 0)
			GetComponentInChildren<vehicleAnimationController>().startNormal();
		
		Vector3 pos = transform.position;
		// Scaling by deltaTime turns the value into units per second, independent of frame rate.
		pos.x += x * Time.deltaTime;
		pos.y += y * Time.deltaTime;
		transform.position = pos;
	}
	
	private swipeDirection _possibleDirections(){
		switch(this.spawnDir){
			case spawnDir.HORIZONTAL_LEFT :
				return swipeDirection.left;
			case spawnDir.HORIZONTAL_RIGHT :
				return swipeDirection.right;
			case spawnDir.VERTICAL_DOWN :
				return swipeDirection.down;
			case spawnDir.VERTICAL_UP :
				return swipeDirection.up;
			default:
				return swipeDirection.none;
		}
	}
	
}

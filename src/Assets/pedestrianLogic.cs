/*
 * Drives one pedestrian: it starts idle with walking disabled, and startMoving switches on
 * walking, stops its Delay, and plays the walk animation. After 2.8 seconds a coroutine scores the
 * pedestrian and asks the tracker to remove it, while waitIsOver removes it without scoring.
 */
using UnityEngine;
using System.Collections;

public class pedestrianLogic : MonoBehaviour {
	
	private GameObject	gObjectTracker;
	
	public float spawnSafetyDistance = 1.0f;
	
	private tallelio_SpriteAnimationState_Manager sprtAnimManager;
	
	private WalkStartAhead wlkComp;
	
	public float waitTime = 10.0f;
	
	/// <summary>
	/// Cleared after the delayed score, so an overlapping second coroutine neither scores nor
	/// removes again.
	/// </summary>
	bool check = true;
	
	void Start () {
		
		tag = TAG_DEF.pedestrian;
		gObjectTracker = GameObject.Find ( "gObjectTracker" );
		
		wlkComp = GetComponent<WalkStartAhead>();
		wlkComp.enabled = false;
		
		sprtAnimManager = GetComponentInChildren<tallelio_SpriteAnimationState_Manager>();
		
		if ( !sprtAnimManager ){
			Debug.Log ( "NUll" );
		}
		
		sprtAnimManager.setAnimationTo ( "idle" );
	}
	
	void Update () {
	
	}
	
	public void startMoving(){
		wlkComp.enabled = true;
		gameObject.GetComponent<Delay> ().enabled = false;
		sprtAnimManager.setAnimationTo ( "walk" );
		check = true;
		StartCoroutine(destroy_pedistrain(2.8f));
	}
	
	private IEnumerator destroy_pedistrain( float waitTime ){
		
		yield return new WaitForSeconds ( waitTime );
		
		if ( check ){
			GameScoreManager.addScoreForPedestrian ();
			gObjectTracker.GetComponent<gObjectTracker>().removePedestrianFromScene(gameObject);
			check = false;
		}
	}
	
	public void waitIsOver () {
		gObjectTracker.GetComponent<gObjectTracker>().removePedestrianFromScene(gameObject);
	}
}

/*
 * A star pickup. Start adds it to the on-screen star count, and touching it grants an extra life.
 * Both a touch and leaving the world bounds destroy it, and the count is lowered only once.
 */
using UnityEngine;

public class starDrop : MonoBehaviour {
	
	private bool _onScreen;
	
	void Start () {
		GamePowerUps.addStardropOnScreen ();
		_onScreen = true;
	}
	
	void Update () {
		if ( !GameObjectTracker.isInsideWorldLimits ( transform.position ) ) {
			leaveScreen ();
		}
	}
	
	public void StarTouched () {
		if ( _onScreen ) {
			GamePowerUps.addExtraLife ();
			leaveScreen ();
		}
	}
	
	private void leaveScreen () {
		if ( _onScreen ) {
			GamePowerUps.subStardropOnScreen ();
			_onScreen = false;
		}
		Destroy ( gameObject );
	}
}

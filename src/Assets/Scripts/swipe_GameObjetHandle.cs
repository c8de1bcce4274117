/*
 * Passes touch callbacks from a vehicle's touch area to the vehicleLogic on the same object or a
 * parent.
 */
using UnityEngine;

public class swipe_GameObjetHandle : MonoBehaviour {
	
	public void doWaitCallBack(){
		GetComponentInParent<vehicleLogic>().doWait();
	}
	
	public void swipeCallBack(){
		GetComponentInParent<vehicleLogic>().wasSwiped();
	}
}

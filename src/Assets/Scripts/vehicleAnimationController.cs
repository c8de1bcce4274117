/*
 * Switches the sprite state manager on the same object to the normal, wait or crashed state; these
 * names must match the states the manager was given.
 */
using UnityEngine;

public class vehicleAnimationController : MonoBehaviour {
	
	public void startNormal(){
		GetComponent<tallelio_SpriteAnimationState_Manager>().setAnimationTo("normal");
	}
	
	public void startToWait(){
		GetComponent<tallelio_SpriteAnimationState_Manager>().setAnimationTo("wait");
	}
	
	public void startCrashed(){
		GetComponent<tallelio_SpriteAnimationState_Manager>().setAnimationTo("crashed");
	}
}

/*
 * Keeps two process-wide flags, one for animation and one for ticker updates, that start open, are
 * both closed when a fullscreen animation begins, and are both reopened when it completes.
 */
using UnityEngine;

public class StateManager : MonoBehaviour {
	
	private static Flag globalAnimationState = new Flag();
	private static Flag globalTickerUpdateState = new Flag();
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public static void initiatingFullscreenAnimation(){
		globalTickerUpdateState.closeFlag();
		globalAnimationState.closeFlag();
	}
	
	public static void fullscreenAnimationComplete()
	{
		globalTickerUpdateState.openFlag();
		globalAnimationState.openFlag();
	}
	
	public static state getGlobalAnimationState(){
		return globalAnimationState.getState ();
	}
	
	public static state getGlobalTickerState(){
		return globalTickerUpdateState.getState ();
	}
}

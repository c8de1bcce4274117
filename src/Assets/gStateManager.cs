/*
 * Polls each frame for a pending restart; when one is set, it resets the tracker, game state,
 * score, power-ups, and pause, then reloads the current scene.
 */
using UnityEngine;

public class gStateManager : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		if ( GameStateManager.getDoRestart () == true ){
			restartLevel ();
			GameStateManager.deinitialiseRestart ();
		}
	}
	
	void OnGUI(){
		
	}
	
	private void restartLevel(){
		GameObjectTracker.resetObjectTracker ();
		GameStateManager.resetGameState ();
		GameScoreManager.resetCurrentScore ();
		GamePowerUps.resetPowerUp ();
		GameStateManager.deInitialisePause ();
		Application.LoadLevel ( Application.loadedLevel );
	}
}

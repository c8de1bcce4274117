/*
 * Holds the round's state flags as statics. shouldGameplayUpdateStop combines four of them, and
 * gameplay scripts such as WalkStartAhead check it every frame. A crash goes through
 * initiateGameOver, which either raises the pending extra-life flag or ends the game and asks
 * GameSaveManager to save.
 */
using UnityEngine;

public class GameStateManager {
	
	public static float gameSpeedMultiplier = 1.0f;					// vehicles' speed factor
	public static float defaultGameSpeedMultiplier = 1.0f;
	
	private static bool _paused;
	private static bool _gameOver;
	private static bool _pwrUpExtraLife;							// a crash with an extra life: the offer is pending
	private static bool _extraLifeMode;								// the extra-life offer is open
	private static bool _restart;
	
	public static bool shouldGameplayUpdateStop{
		get{
			// _restart is not part of this check, so a pending restart alone does not halt
			// gameplay updates.
			return _paused || _gameOver || _pwrUpExtraLife || _extraLifeMode;
		}
	}
	
	public static void initiatePause(){
		_paused = true;
	}
	
	public static void deInitialisePause(){
		_paused = false;
	}
	
	public static bool isPaused(){
		return _paused;
	}
	
	// a crash: an extra life starts its offer, else the game is over
	public static void initiateGameOver(){
		// This only sets the flag; it neither lowers the extra-life count nor opens the offer
		// screen.
		if(GamePowerUps.doesPlayerHaveExtraLife()){
			_pwrUpExtraLife = true;
		}else{
			doGameOver();
		}
	}
	
	public static void doGameOver(){
		_gameOver = true;
		GameSaveManager.initiateSave();
	}
	
	public static void deinitiateGameOver(){
		_gameOver = false;
	}
	
	public static bool isGameOver(){
		return _gameOver;
	}
	
	public static bool isInitialisedPwrUp_ExtraLife(){
		return _pwrUpExtraLife;
	}
	
	public static void deInitialisePwrUp_Extralife(){
		_pwrUpExtraLife = false;
	}
	
	public static void setExtraLifeModeState(bool state){
		_extraLifeMode = state;
	}
	
	public static bool getState_ExtraLife(){
		return _extraLifeMode;
	}
	
	public static void deinitiateExtra(){
		_extraLifeMode = false;
	}
	
	public static void initiateRestart(){
		_restart = true;
	}
	
	public static bool getDoRestart(){
		return _restart;
	}
	
	public static void deinitialiseRestart(){
		_restart = false;
	}
	
	public static void resetGameState(){
		// Clears all five flags and restores the speed factor, but leaves the score, the power-ups
		// and the save request untouched.
		_paused = _gameOver = _pwrUpExtraLife = _extraLifeMode = _restart = false;
		gameSpeedMultiplier = defaultGameSpeedMultiplier;
	}
}

/*
 * Holds power-up settings and state as statics: the extra-life count, the number of star drops on
 * screen, and nextStarDropScore, a score threshold moved in steps of STARDROP_SCORE_STEP.
 */
using UnityEngine;

public class GamePowerUps {
	
	public static float BLIZZARD_GAMESPEED = 0.5f;
	public static int BOOSTER_GAMESCORE = 2;
	public static int MAX_STARDROPS_ONSCREEN = 1;
	public static int STARDROP_SCORE_STEP = 10;
	
	/// <summary>
	/// Starts at 10. reinitialiseNextSpawnDropScoreRequierement moves it to the current score plus
	/// 10, so a score of 23 gives 33, and resetPowerUp puts it back to 10.
	/// </summary>
	public static int nextStarDropScore = STARDROP_SCORE_STEP;
	
	private static int _extraLives;								// bought or picked up: kept over resetPowerUp
	private static int _stardropsOnScreen;
	
	public static void addExtraLife(){
		_extraLives ++;
	}
	
	public static void subExtraLife(){
		if(_extraLives > 0){
			_extraLives --;
		}
	}
	
	public static bool doesPlayerHaveExtraLife(){
		return _extraLives > 0;
	}
	
	public static int getStardropCountOnScreen(){
		return _stardropsOnScreen;
	}
	
	public static void addStardropOnScreen(){
		_stardropsOnScreen ++;
	}
	
	public static void subStardropOnScreen(){
		// This has no floor at zero, unlike subExtraLife.
		_stardropsOnScreen --;
	}
	
	public static void reinitialiseNextSpawnDropScoreRequierement(){
		nextStarDropScore = GameScoreManager.currentScore + STARDROP_SCORE_STEP;
	}
	
	public static void resetPowerUp(){
		_stardropsOnScreen = 0;
		nextStarDropScore = STARDROP_SCORE_STEP;
	}
}

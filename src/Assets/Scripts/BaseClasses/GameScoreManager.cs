/*
 * Keeps the current and best scores as statics, and adds every point scored to the
 * totalPlayerScore count in PlayerPrefs.
 */
using UnityEngine;

public class GameScoreManager {
	
	public static int currentScore;
	public static int playerBest;
	public static int gameScoreMultiplier = 1;
	public static int defaultGameScoreMultiplier = 1;
	
	public static void addScoreForPedestrian(){
		addScore(1);
	}
	
	// a vehicle that got through the intersection
	public static void addScoreForVehicle(){
		addScore(1);
		PlayerPrefs.SetInt("savedcars", PlayerPrefs.GetInt("savedcars") + 1);
	}
	
	private static void addScore(int points){
		// Points are scaled first, so with a multiplier of 2 a vehicle adds 2 to currentScore and
		// to totalPlayerScore, while savedcars still gains only 1.
		points *= gameScoreMultiplier;
		currentScore += points;
		if(currentScore > playerBest){
			playerBest = currentScore;
		}
		PlayerPrefs.SetInt("totalPlayerScore", PlayerPrefs.GetInt("totalPlayerScore") + points);
	}
	
	public static void resetCurrentScore(){
		currentScore = 0;
		gameScoreMultiplier = defaultGameScoreMultiplier;
	}
}

/*
 * Holds the save key for the player's best score, as an instance field.
 */
using UnityEngine;

public class GameSaveKeys{
	public string PLAYER_BEST = "playerbest";
	
}

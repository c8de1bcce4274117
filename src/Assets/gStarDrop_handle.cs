/*
 * Spawns star drop prefabs at a random x between minXPos and maxXPos and at the spawner's own y.
 * It spawns while fewer than GamePowerUps.MAX_STARDROPS_ONSCREEN are on screen and the current
 * score has reached GamePowerUps.nextStarDropScore. Each spawn then asks GamePowerUps to set a new
 * score requirement.
 */
using UnityEngine;

public class gStarDrop_handle : MonoBehaviour {
	public GameObject pf_Stardrop;
	private float _xPos;
	public float minXPos = -4.0f;
	public float maxXPos = 4.0f;
	
	void Start () {
		tag = TAG_DEF.starDropSpawner;
		
		UnityEngine.Random.seed = System.Environment.TickCount;
		
		_xPos = UnityEngine.Random.Range ( minXPos, maxXPos );
	}
	
	void Update () {
	
		// Checked every frame, so at most one drop spawns per frame, and further spawns wait until
		// the score reaches the requirement set after the last one.
		if ( (GamePowerUps.getStardropCountOnScreen () < GamePowerUps.MAX_STARDROPS_ONSCREEN)
		    && ( isTheScoreHighEnough () == true ) ){
		
			spawnAStarDrop ();
			
		}
	}
	
	private bool isTheScoreHighEnough(){
		return ( GamePowerUps.nextStarDropScore <= GameScoreManager.currentScore ) 
				? true : false;
	}
	
	private void spawnAStarDrop(){
		// The float Range includes both ends, so x can equal minXPos or maxXPos.
		_xPos = UnityEngine.Random.Range ( minXPos, maxXPos );
		Instantiate ( pf_Stardrop, 
		             new Vector3 (_xPos, transform.position.y ),
		             Quaternion.Euler ( 0, 0, 0 ) );
		
		GamePowerUps.reinitialiseNextSpawnDropScoreRequierement ();
	}
}

/*
 * Records the last object spawned at a point and counts it as a vehicle; isAnyObjectInVicinity is
 * true while that object is still under spawnSafetyDistance, 1 unit, away.
 */
using UnityEngine;

public class spawnpoint : MonoBehaviour {
	
	public spawnDir carMoveDir;
	public float spawnSafetyDistance = 1.0f;
	
	protected GameObject spawned;								// the last object spawned here
	
	public virtual void setUnAvailable ( GameObject gObj ) {
		spawned = gObj;
		GameObjectTracker.addOneVehicle ();
	}
	
	public bool isAnyObjectInVicinity () {
		return spawned != null && Vector2.Distance ( spawned.transform.position, transform.position ) < spawnSafetyDistance;
	}
}

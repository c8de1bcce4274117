/*
 * A spawn point that counts the object it records as a pedestrian instead of a vehicle.
 */
using UnityEngine;

public class spawnPoint_Pedestrian : spawnpoint {
	
	public override void setUnAvailable ( GameObject gObj ) {
		spawned = gObj;
		GameObjectTracker.addOnePedstrn ();
	}
}

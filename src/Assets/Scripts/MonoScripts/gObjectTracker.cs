/*
 * At startup, reads the world bounds from limit-tagged objects and passes them to
 * GameObjectTracker. Each frame, any vehicle outside those bounds adds score and is destroyed,
 * with the vehicle count lowered. The removal helpers let other scripts destroy objects and keep
 * the static counts in step.
 */
using UnityEngine;

public 
class gObjectTracker : MonoBehaviour {

	// Use this for initialization
	void Start () {
					setupWorldLimits();
	}
	
	// Update is called once per frame
	void Update () {
		// The tag search builds a new array each frame, so destroying vehicles inside the loop
		// does not disturb the iteration.
		foreach(GameObject vehicle in GameObject.FindGameObjectsWithTag(TAG_DEF.vehicleGameObject)){
			if(!GameObjectTracker.isInsideWorldLimits(vehicle.transform.position)){
				GameScoreManager.addScoreForVehicle();
				removeCarFromScene(vehicle);
			}
		}
	}

	public void removePedestrianFromScene(GameObject gObj){
				GameObjectTracker.subOnePedstrn();
				Destroy(gObj);
	}
	public void removeCarFromScene(GameObject gObj){
				GameObjectTracker.subOneVehicle();
				Destroy(gObj);
	}
	/// <summary>
	/// Unlike the two methods above, this one changes no count.
	/// </summary>
	public void removeObjectFromScene(GameObject gObj){				
				Destroy(gObj);
	}								


	void setupWorldLimits(){

		// The bounds are packed as x for left and y for right (both x positions), and z for top
		// and w for down (both y positions). A side with no limit object stays 0.
		Vector4 WorldBounds = new Vector4(0,0,0,0);

		GameObject[] limits = GameObject.FindGameObjectsWithTag(TAG_DEF.worldLimit); 
				
				// If two objects share a side, the later one in the array wins.
				foreach(GameObject limitObject in limits){
							worldLimit _limit = limitObject.GetComponent<worldLimit>();
							switch(_limit.LimitSide){
//left
												case limit.left:
																			WorldBounds.x = limitObject.transform.position.x;
																			break;
//right	
												case limit.right:
																			WorldBounds.y = limitObject.transform.position.x;
																			break;
//top
												case limit.top:
																			WorldBounds.z = limitObject.transform.position.y;
																			break;
//down
												case limit.down:
																			WorldBounds.w = limitObject.transform.position.y;
																			break;																								
							}
				}				
				
				GameObjectTracker.setWorldLimits(WorldBounds);		

				Debug.Log("Limits" + WorldBounds);
	}

}

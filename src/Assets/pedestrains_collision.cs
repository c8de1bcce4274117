/*
 * When this object hits one tagged pedestrian, it asks the scene's tracker object to remove this
 * object, not the other one.
 */
using UnityEngine;

public class pedestrains_collision : MonoBehaviour {
	
	private GameObject	gObjectTracker;
	
	void Start () {
		gObjectTracker = GameObject.Find ( "gObjectTracker" );
	}
	
	void Update () {
	
	}
	
	void OnCollisionEnter2D( Collision2D coll ){
		if ( coll.gameObject.tag == "pedestrian" ){
			gObjectTracker.GetComponent<gObjectTracker>().removePedestrianFromScene(gameObject);
			Debug.Log ("collision");
		}
	}
}

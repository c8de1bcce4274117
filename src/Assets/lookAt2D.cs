/*
 * Rotates this object about z so its up axis points at a target object or point.
 */
using UnityEngine;

public class lookAt2D : MonoBehaviour {

	public GameObject lookAtGameObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( lookAtGameObject != null ) {
			lookAtGameObject2D ( lookAtGameObject );
		}
	}
	
	public void lookAtPosition2D ( Vector2 pos )
	{
		Vector3 dir = new Vector3(pos.x,pos.y,0) - transform.position;
		dir.Normalize();
		// A target straight above gives 90 degrees from +x, and minus 90 yields rotation 0,
		// leaving up unchanged.
		float zAngle = Mathf.Atan2(dir.y,dir.x)*180/Mathf.PI;
		transform.rotation = Quaternion.Euler(0.0f, 0.0f, zAngle - 90);
	}
	
	public void lookAtGameObject2D ( GameObject gObj )
	{
		lookAtPosition2D ( gObj.transform.position );
	}
}

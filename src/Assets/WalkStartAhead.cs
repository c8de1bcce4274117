/*
 * Moves its object along its own up direction, at speed units per second, whenever gameplay is not
 * stopped.
 */
using UnityEngine;

public class WalkStartAhead : MonoBehaviour {
	
	public float speed = 1.0f;
	
	void Update () {
		if ( !GameStateManager.shouldGameplayUpdateStop ) {
			transform.position = transform.position + transform.up * speed * Time.deltaTime;
		}
	}
}

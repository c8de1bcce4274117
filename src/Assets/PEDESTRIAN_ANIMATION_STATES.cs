/*
 * An empty class with only a no-argument constructor and no fields.
 */
using UnityEngine;

public class PEDESTRIAN_ANIMATION_STATES {
	
	public PEDESTRIAN_ANIMATION_STATES () {
	}
}

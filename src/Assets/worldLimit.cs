/*
 * Marks a world-edge object with the side it bounds.
 */
using UnityEngine;

public class worldLimit : MonoBehaviour {
	public limit LimitSide;
}

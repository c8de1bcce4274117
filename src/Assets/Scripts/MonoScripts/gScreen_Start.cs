using UnityEngine;
using Holoville.HOTween;

public class gScreen_Start : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
}

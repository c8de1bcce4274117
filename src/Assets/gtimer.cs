/*
 * A static integer counter, shared across instances, that callers increment or zero.
 */
using UnityEngine;

public class gtimer : MonoBehaviour {	
	public static int time;
	
	public gtimer () 
	{
		
	}
	
	public static void addtimer()
	{
		time++;
	}
	
	public static void resetTimer()
	{
		time = 0;
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

}

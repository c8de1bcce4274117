/*
 * Groups static helpers shared across scripts: two callback delegate types, a null test, and
 * integer clamps that overwrite the caller's variable through ref.
 */
using UnityEngine;

/*
 * StandardHelper class file
 */ 
public class StandardHelper : MonoBehaviour {
	
	public delegate void eventDelegate();
	public delegate void eventDelegateParamObject ( object obj );
	
	public static bool turnOffDebug = false;
	
	public static bool nullCheck ( object Obj ){
		if ( Obj != null ) { return true; }
		return false;
	}
	
	/// <summary>
	/// This only lowers the value; for example, 12 with limit 10 becomes 10, while 7 stays 7.
	/// </summary>
	public static void clampMax ( ref int value, int limit ) {
		if ( value > limit ) {
			value = limit;
		}
	}
	
	public static void clampMin ( ref int value, int limit ) {
		if ( value < limit ) {
			value = limit;
		}
	}
	
	public static void debugOut ( string message, object sender ){
	}
	
	public static void debugAddToExemptList ( object sender ) { 
	}
	
	public static void debugRemoveFromExemptList ( object sender ) { 
	}
}

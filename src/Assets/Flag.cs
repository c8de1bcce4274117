/*
 * Holds one state value that callers read, compare, or switch between open and closed.
 */
using UnityEngine;

public class Flag {
	private state _flag;
	
	/// <summary>
	/// A flag built without arguments starts open.
	/// </summary>
	public Flag(){
		openFlag ();
	}
	
	public Flag ( state initState ){
		_flag = initState;
	}
	
	public state getState(){
		return _flag;
	}
	
	public bool checkState ( state f ){
		if ( _flag == f ) { return true; }
		return false;
	}
	
	public void openFlag(){
		_flag = state.OPEN;
	}
	
	public void closeFlag(){
		_flag = state.CLOSED;
	}
}

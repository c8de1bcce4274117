/*
 * Counts live vehicles and pedestrians, and holds the numbers wanted on screen and the world's
 * bounds, all as statics.
 */
using UnityEngine;

public class GameObjectTracker {
	
	public static int NO_OF_EXPLOSION_SOFAR = 0;
	
	private static int _vehicleCount;
	private static int _pedstrnCount;
	private static int _requiredVehicles;
	private static int _requiredPedstrn;
	private static Vector4 _worldLimits;							// left, right, top, down
	
	public static void addOneVehicle(){
		_vehicleCount ++;
	}
	
	public static void subOneVehicle(){
		_vehicleCount --;
	}
	
	public static void addOnePedstrn(){
		_pedstrnCount ++;
	}
	
	public static void subOnePedstrn(){
		_pedstrnCount --;
	}
	
	public static int getVehicleCount(){
		return _vehicleCount;
	}
	
	public static int getPedstrnCount(){
		return _pedstrnCount;
	}
	
	public static void setRequiredNoOfVehicles(int count){
		_requiredVehicles = count;
	}
	
	public static int getRequiredNoOfVehicle(){
		return _requiredVehicles;
	}
	
	public static void setRequiredNoOfPedstrn(int count){
		_requiredPedstrn = count;
	}
	
	public static int getRequiredNoOfPedstrn(){
		return _requiredPedstrn;
	}
	
	public static void setWorldLimits(Vector4 limits){
		_worldLimits = limits;
	}
	
	public static bool isInsideWorldLimits(Vector2 pos){
		// Bounds are exclusive: with limits (-10, 10, 6, -6), a point at y 6 is outside and a
		// point at y 5.5 is inside. Until setWorldLimits is called, all four limits are zero, so
		// no point is inside.
		return pos.x > _worldLimits.x && pos.x < _worldLimits.y && pos.y < _worldLimits.z && pos.y > _worldLimits.w;
	}
	
	public static void resetObjectTracker(){
		// _worldLimits is not cleared by a reset.
		_vehicleCount = _pedstrnCount = _requiredVehicles = _requiredPedstrn = 0;
		NO_OF_EXPLOSION_SOFAR = 0;
	}
}

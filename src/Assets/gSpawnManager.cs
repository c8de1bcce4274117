/*
 * Spawns vehicles and pedestrians at scene objects tagged as spawn points, keeping the numbers on
 * stage under both a fixed cap and a required count read from GameObjectTracker. Start collects
 * the spawn points once; the try methods check the gameplay-stop flag and counts, then ask for an
 * open point and instantiate a prefab there. A point counts as open when its spawnpoint or
 * spawnPoint_Pedestrian component reports nothing in its vicinity, and each new object is handed
 * to that point through setUnAvailable. With isTest set, vehicle spawning goes through
 * Debug_VehicleSpawning, which always uses one named point and cycles through vehicle types in
 * order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class gSpawnManager : MonoBehaviour {
	
	/// <summary>
	/// The prefabs are held as Rigidbody2D, so Instantiate returns the clone's Rigidbody2D and its
	/// gameObject is reached through it.
	/// </summary>
	public Rigidbody2D prfb_Car;
	public Rigidbody2D prfb_YellowCar;
	public Rigidbody2D prfb_Bus;
	public Rigidbody2D prfb_Bike;
	public Rigidbody2D prfb_Police;
	public Rigidbody2D prfb_Ambulance;
	public Rigidbody2D prfb_Pedestrian;
	
	/// <summary>
	/// A vehicle spawns only while the count is below both this cap and the tracker's required
	/// count, so the smaller of the two is the real limit.
	/// </summary>
	public int MAXVEHICLE_ONSTAGE = 10;
	public int MAXPEDESTRN_ONSTAGE = 1;
	
	/// <summary>
	/// Both arrays are filled once in Start by tag, so spawn points tagged after that are never
	/// used.
	/// </summary>
	GameObject[] spawnPoints;					// Vehicle Spawn points
	GameObject[] spawnPointPedstrn;				// Pedestrain Spawn points
	
	/// <summary>
	/// Each of these properties reads GameObjectTracker on every access, so every comparison sees
	/// the current value.
	/// </summary>
	private int _currentRequiredCount{
		get{
			return GameObjectTracker.getRequiredNoOfVehicle();
		}
	}
	
	private int _currentVehCount{
		get{
			return GameObjectTracker.getVehicleCount();
		}
	}
	
	private int _currentRequiredPedstrnCount{
		get{
			return GameObjectTracker.getRequiredNoOfPedstrn();
		}
	}
	
	private int _currentPedstrnCount{
		get{
			return GameObjectTracker.getPedstrnCount();
		}
	}
	
	public bool isTest = false;
	/// <summary>
	/// Index into spawnType used only by Debug_VehicleSpawning; it starts at 1 and advances after
	/// each test spawn.
	/// </summary>
	int d_i = 1;
	
	void Start () {
		spawnPoints = GameObject.FindGameObjectsWithTag ( TAG_DEF.vehicleSpawnPoint );
		Debug.Log("Spawnpoint Count: "+spawnPoints.Length);
		
		spawnPointPedstrn = GameObject.FindGameObjectsWithTag ( TAG_DEF.pedstrnSpawnPoint );
		Debug.Log("Ped. Spawnpoint Count: "+spawnPointPedstrn.Length);
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Worked example: Range(1, 10) on ints yields 1 to 9, and a spawn needs a value below 6, so 5
	/// of the 9 draws pass.
	/// </summary>
	public int PEDESTRIANSPAWNCHANCE = 6;
	public int PEDESTRIANSPAWNCHANCE_OUTOF = 10;
	/// <summary>
	/// Adds at most one vehicle per call, and none while GameStateManager.shouldGameplayUpdateStop
	/// is set.
	/// </summary>
	private void trySpawningVehicle(){
		if ( !GameStateManager.shouldGameplayUpdateStop ){
			if ( _currentVehCount < MAXVEHICLE_ONSTAGE && _currentVehCount < _currentRequiredCount ){
				spawnANewCar ();
			}
		}
	}
	
	private void trySpawningPedestrian(){
		Debug.Log("trySpawningPedestrian");
		if ( !GameStateManager.shouldGameplayUpdateStop ){
			UnityEngine.Random.seed = System.Environment.TickCount;
			int rndVal = UnityEngine.Random.Range( 1, PEDESTRIANSPAWNCHANCE_OUTOF );
			// The random roll and both count limits must all pass before a pedestrian is spawned.
			if( rndVal < PEDESTRIANSPAWNCHANCE && _currentPedstrnCount < MAXPEDESTRN_ONSTAGE && _currentPedstrnCount < _currentRequiredPedstrnCount){
				spawnPedestrian();
				Debug.Log("SwapedPedestrian");
			}
		}
	}
	
	private void spawnPedestrian(){
		Debug.Log("spawnPedestrian");
		// Null when every pedestrian point is occupied, in which case nothing spawns.
		GameObject gSpawnPoint = findPedestrnSpawnPointToSpawn ();
		if ( gSpawnPoint != null ){
			// Only x and y are copied, so z is 0; pedestrians take the spawn point's local
			// rotation, while vehicles get a rotation from their move direction.
			Rigidbody2D pedestrian = Instantiate ( prfb_Pedestrian, new Vector3(gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y), gSpawnPoint.transform.localRotation ) as Rigidbody2D;
			gSpawnPoint.GetComponent<spawnPoint_Pedestrian>().setUnAvailable(pedestrian.gameObject);
		}
	}
	
	private void spawnANewCar(){
		// Null when no vehicle point is open; in test mode this result is replaced inside
		// Debug_VehicleSpawning.
		GameObject gSpawnPoint = findSpawnPointToSpawn ();
		
		if( isTest == true )
		{
			Debug_VehicleSpawning( gSpawnPoint );
		}
		else{
		if ( gSpawnPoint != null ){
			Rigidbody2D car = null;
			bool shouldSpecialCarSpwaned = true;
			
			// At these four points matched by name, only spawnType values 0 to 2 can be picked.
			if( gSpawnPoint.name == "spawnpoint_down" || gSpawnPoint.name == "spawnpoint_down2" || 
			    gSpawnPoint.name == "spawnpoint_top" || gSpawnPoint.name == "spawnpoint_top2" ){
				shouldSpecialCarSpwaned = false;
			}
			
			switch ( getARandomCarType ( shouldSpecialCarSpwaned ) ){
			case spawnType.fast_bike:
				car = Instantiate ( prfb_Bike,
				                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
				                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
					as Rigidbody2D;
				break;
			case spawnType.medium_Car:
				car = Instantiate ( prfb_Car,
				                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
				                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
					as Rigidbody2D;
				break;
			case spawnType.medium_YellowCar:
				car = Instantiate ( prfb_YellowCar,
				                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
				                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
					as Rigidbody2D;
				break;
			case spawnType.slow_Truck:
				car = Instantiate ( prfb_Bus,
				                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
				                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
					as Rigidbody2D;
				break;
			case spawnType.slow_Ambulance:
				car = Instantiate ( prfb_Ambulance,
				                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
				                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
					as Rigidbody2D;
				break;
			case spawnType.medium_Police:
				car = Instantiate ( prfb_Police,
				                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
				                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
					as Rigidbody2D;
				break;
			}
			
			// assuming that the first object created is root object
			(car.gameObject.GetComponent<vehicleLogic>()).spawnDir = gSpawnPoint.GetComponent<spawnpoint>().carMoveDir;
			
			// The spawn point is given the new vehicle's root object.
			gSpawnPoint.GetComponent<spawnpoint>().setUnAvailable( ( car.gameObject ) );
		}
		}
	}
	
	/// <summary>
	/// Rebuilt on each call, so it reflects which points are clear at that moment.
	/// </summary>
	private List<GameObject> _createNewOpenSpwnPntList(){
		
		List<GameObject> spwnPntList = new List<GameObject>();
		
		foreach ( GameObject gSpawnPoint in spawnPoints ){
			if ( gSpawnPoint.GetComponent<spawnpoint>().isAnyObjectInVicinity () == false ){
				spwnPntList.Add ( gSpawnPoint );
			}
		}
		
		Debug.Log ( "Open spwan poins: "+spwnPntList.Count );
		
		return spwnPntList;
	}
	
	private List<GameObject> _createNewOpenPedSpwnPntList(){
		
		List<GameObject> spwnPntList = new List<GameObject>();
		
		foreach ( GameObject gSpawnPoint in spawnPointPedstrn ){
			if ( gSpawnPoint.GetComponent<spawnPoint_Pedestrian>().isAnyObjectInVicinity () == false ){
				spwnPntList.Add ( gSpawnPoint );
			}
		}
		
		return spwnPntList;
	}
	
	/// <summary>
	/// Returns a random open vehicle point, or null when none is open.
	/// </summary>
	private GameObject findSpawnPointToSpawn(){
		// Create new list everytime a vehicle is to be spawned
		List<GameObject> spwnPntList = _createNewOpenSpwnPntList ();
		
		// Choose a vehicle out of the available open spawn point
		if ( spwnPntList.Count > 0 ) {
			UnityEngine.Random.seed = System.Environment.TickCount; // re-seed the random generator, since we are creating multiple instances at the save time
			// The integer Range excludes its maximum, so the index runs from 0 to Count - 1.
			int rndVal = UnityEngine.Random.Range ( 0, spwnPntList.Count );
			return spwnPntList[rndVal];
		}
		
		return null;
	}
	
	private GameObject findPedestrnSpawnPointToSpawn(){
		// Create new list everytime a pedestrian is to be spawned
		List<GameObject> spwnPntList = _createNewOpenPedSpwnPntList ();
		
		// Choose one out of the available open spawn point
		if ( spwnPntList.Count > 0 ) {
			UnityEngine.Random.seed = System.Environment.TickCount; // re-seed the random generator, since we are creating multiple instances at the save time
			int rndVal = UnityEngine.Random.Range ( 0, spwnPntList.Count );
			return spwnPntList[rndVal];
		}
		
		return null;
	}
	
	/// <summary>
	/// Casts a random integer to spawnType: 0 to 4 when special vehicles are allowed and 0 to 2
	/// when not, e.g. Range(0, 3) can give 0, 1 or 2.
	/// </summary>
	private spawnType getARandomCarType( bool shouldSpecialCarSpwaned ){
		int totalPossible;
		
		if ( shouldSpecialCarSpwaned == true )
			totalPossible = 5;
		else
			totalPossible = 3;
		
		spawnType carType = ( spawnType ) UnityEngine.Random.Range ( 0, totalPossible );
		return carType;
	}
	
	/// <summary>
	/// Right maps to 180 degrees about z, left to 0, down to 90 and up to 270; any other value
	/// falls back to the left-facing 0.
	/// </summary>
	private Quaternion _getRotationForDirection ( spawnDir spwnDir ){
		switch ( spwnDir ) {
		case spawnDir.HORIZONTAL_RIGHT:
			return Quaternion.Euler( 0 , 0 , 180 );
			
		case spawnDir.HORIZONTAL_LEFT:
			return Quaternion.Euler( 0 , 0 , 0 );
			
		case spawnDir.VERTICAL_DOWN:
			return Quaternion.Euler( 0 , 0 , 90 );
			
		case spawnDir.VERTICAL_UP:
			return Quaternion.Euler( 0 , 0 , 270 );
			
		default:
			return Quaternion.Euler( 0 , 0 , 0 );
		}
	}
	
	/// <summary>
	/// Sets the required pedestrian count to a fixed 2 rather than adding to it, so repeated calls
	/// leave it at 2.
	/// </summary>
	public void increasePedestrainRequiredCount(){
		GameObjectTracker.setRequiredNoOfPedstrn(2);
	}
	
	/// <summary>
	/// Ignores the point passed in and always looks up the object named spawnpoint_top, spawning
	/// only when that point is clear.
	/// </summary>
	private void Debug_VehicleSpawning ( GameObject gSpawnPoint )
	{
		gSpawnPoint = GameObject.Find("spawnpoint_top");
		if ( false == gSpawnPoint.GetComponent<spawnpoint>().isAnyObjectInVicinity () )
		{
			Rigidbody2D car = null;
			switch ( ( spawnType ) d_i )
			{
				case spawnType.fast_bike:
					car = Instantiate ( prfb_Bike,
					                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
					                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
						as Rigidbody2D;
					break;
				case spawnType.medium_Car:
					car = Instantiate ( prfb_Car,
					                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
					                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
						as Rigidbody2D;
					break;
				case spawnType.medium_YellowCar:
					car = Instantiate ( prfb_YellowCar,
					                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
					                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
						as Rigidbody2D;
					break;
				case spawnType.slow_Truck:
					car = Instantiate ( prfb_Bus,
					                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
					                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
						as Rigidbody2D;
					break;
				case spawnType.slow_Ambulance:
					car = Instantiate ( prfb_Ambulance,
					                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
					                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
						as Rigidbody2D;
					break;
				case spawnType.medium_Police:
					car = Instantiate ( prfb_Police,
					                   new Vector3 ( gSpawnPoint.transform.position.x, gSpawnPoint.transform.position.y ),
					                   _getRotationForDirection ( gSpawnPoint.GetComponent<spawnpoint>().carMoveDir ) )
						as Rigidbody2D;
					break;
			}
			
			// assuming that the first object created is root object
			(car.gameObject.GetComponent<vehicleLogic>()).spawnDir = gSpawnPoint.GetComponent<spawnpoint>().carMoveDir;
			
			gSpawnPoint.GetComponent<spawnpoint>().setUnAvailable( ( car.gameObject ) );
			
			// d_i runs 1 through 6, then wraps to 0, so after the first pass it cycles 0 through
			// 6.
			if ( d_i < 6 )
				d_i ++;
			else
				d_i = 0;
		}
	}
}

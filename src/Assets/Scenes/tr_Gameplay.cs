/*
 * Builds the gameplay scene: the manager objects; prefabs for the vehicles, the pedestrian, the
 * explosion, the touch glow and the star drop; markers for the intersection's limits and spawn
 * points; and the HUD with its pause, game-over, extra-life and demo screens. Timers are Delay
 * components made by SceneBuilder.delay, and each one names a method and a period. Some objects go
 * to more than one component, such as gExtraLife, the power-up manager object and the pause and
 * extra-life screens, so those components work on the same instances. The helpers below tag
 * markers with TAG_DEF constants, and they return each prefab's Rigidbody2D for gSpawnManager's
 * fields.
 */
using UnityEngine;

public class tr_Gameplay : SceneBuilder {
	
	public static void build () {
		/*** managers ***/
		obj ( "gManager", null ).AddComponent<gManager> ();
		obj ( "gScreen_Start", null ).AddComponent<gScreen_Start> ();
		obj ( "gStateManager", null ).AddComponent<gStateManager> ();
		obj ( "gDifficultyManager", null ).AddComponent<gDifficultyManager> ();
		obj ( "gSaveManager", null ).AddComponent<gSaveManager> ();
		obj ( "gObjectTracker", null ).AddComponent<gObjectTracker> ();
		GameObject extraLife = obj ( "gExtraLife", null );
		extraLife.AddComponent<gExtraLife> ();
		
		GameObject input = obj ( "InputManager", null );
		InputManager inputManager = input.AddComponent<InputManager> ();
		// inspector uses reflection to set InputManager's private tapTimer to a disabled,
		// zero-second Delay on the same object. If InputManager has no private instance field with
		// exactly that name, GetField gives null and building the scene throws.
		inspector ( inputManager, "tapTimer", delay ( input, 0, null, delayType.OneTime, false ) );
		
		GameObject explosion = EngineHost.asPrefab ( obj ( "explosion", null ) );
		explosion.AddComponent<SpriteRenderer> ();
		GameObject touchGlow = EngineHost.asPrefab ( obj ( "touchGlow", null ) );
		touchGlow.AddComponent<destroySelf> ();
		// The glow prefab carries both a destroySelf and an enabled one-time Delay that names
		// destroyThisGameObject after half a second.
		delay ( touchGlow, 0.5f, "destroyThisGameObject", delayType.OneTime, true );
		obj ( "gInputManager", null ).AddComponent<gInputManager> ().touchParticle = touchGlow;
		
		GameObject pwrUp = obj ( "gPowerUpManager", null );
		gPowerUpManager pwrUpManager = pwrUp.AddComponent<gPowerUpManager> ();
		pwrUpManager.gBlizzard = obj ( "gBlizzard", null );
		// gObject points each power-up timer at the gPowerUpManager object rather than the object
		// the timer sits on; unlike the spawn timers, both are built disabled.
		delay ( pwrUpManager.gBlizzard, 10, "disableBlizzard", delayType.OneTime, false ).gObject = pwrUp;
		pwrUpManager.gScoreBooster = obj ( "gScoreBooster", null );
		delay ( pwrUpManager.gScoreBooster, 10, "disableScoreBooster", delayType.OneTime, false ).gObject = pwrUp;
		pwrUpManager.gExtralife = extraLife;
		
		GameObject spawn = obj ( "gSpawnManager", null );
		gSpawnManager spawnManager = spawn.AddComponent<gSpawnManager> ();
		// All six vehicle types share one explosion prefab and differ only in name and speed, from
		// the bus at 0.8 to the bike at 2.0.
		spawnManager.prfb_Car = vehicle ( "Car", 1.5f, explosion );
		spawnManager.prfb_YellowCar = vehicle ( "YellowCar", 1.2f, explosion );
		spawnManager.prfb_Bus = vehicle ( "Bus", 0.8f, explosion );
		spawnManager.prfb_Bike = vehicle ( "Bike", 2.0f, explosion );
		spawnManager.prfb_Police = vehicle ( "Police", 1.5f, explosion );
		spawnManager.prfb_Ambulance = vehicle ( "Ambulance", 1.8f, explosion );
		spawnManager.prfb_Pedestrian = pedestrian ();
		// The vehicle and pedestrian timers repeat every 1 and 2 seconds; the third timer fires
		// once, after 15 seconds.
		delay ( spawn, 1, "trySpawningVehicle", delayType.Repeat, true );
		delay ( spawn, 2, "trySpawningPedestrian", delayType.Repeat, true );
		delay ( spawn, 15, "increasePedestrainRequiredCount", delayType.OneTime, true );
		
		GameObject star = EngineHost.asPrefab ( obj ( "starDrop", null ) );
		star.tag = TAG_DEF.pickups;
		box ( star, 1, 1, true );
		star.AddComponent<starDrop> ();
		star.AddComponent<animation_Drop> ().gravity = 0.1f;
		// The star spawner sits at y 5.5, just under the top limit marker at y 6.
		obj ( "gStarDrop_handle", null, 0, 5.5f ).AddComponent<gStarDrop_handle> ().pf_Stardrop = star;
		
		/*** the intersection: world limits, vehicle spawn points by lane, pedestrian spawn points by crossing ***/
		worldLimit ( "limit_left", -10, 0, limit.left );
		worldLimit ( "limit_right", 10, 0, limit.right );
		worldLimit ( "limit_top", 0, 6, limit.top );
		worldLimit ( "limit_down", 0, -6, limit.down );
		// Each lane sits 0.6 from the centre line, and opposite directions use opposite sides: the
		// left point at y -0.6 sends cars right, while the right point at y 0.6 sends them left.
		// All four points sit inside the limit markers, at 8.5 against 10 and 4.5 against 6.
		spawnPoint ( "spawnpoint_left", -8.5f, -0.6f, spawnDir.HORIZONTAL_RIGHT );
		spawnPoint ( "spawnpoint_right", 8.5f, 0.6f, spawnDir.HORIZONTAL_LEFT );
		spawnPoint ( "spawnpoint_top", -0.6f, 4.5f, spawnDir.VERTICAL_DOWN );
		spawnPoint ( "spawnpoint_down", 0.6f, -4.5f, spawnDir.VERTICAL_UP );
		// facing is the z rotation, and WalkStartAhead walks along the transform.up it gives: 0
		// walks up and 270 walks toward +x. So pedspawnpoint_1 at (-1.6, -2.5) crosses both
		// vertical lanes, at x ±0.6, below the centre.
		pedestrianSpawnPoint ( "pedspawnpoint_1", -1.6f, -2.5f, 270 );
		pedestrianSpawnPoint ( "pedspawnpoint_2", 1.6f, 2.5f, 90 );
		pedestrianSpawnPoint ( "pedspawnpoint_3", 2.5f, -1.6f, 0 );
		pedestrianSpawnPoint ( "pedspawnpoint_4", -2.5f, 1.6f, 180 );
		
		/*** the HUD and its screens ***/
		GameObject ui = obj ( "UI Root", null );
		GameObject hud = obj ( "gud_panel", ui );
		Pausemenu_btn pause = ui.AddComponent<Pausemenu_btn> ();
		pause.gPowerUpManager = pwrUp;
		pause.pause_btn = obj ( "pause_btn", hud );
		pause.blizz_btn = obj ( "blizz_btn", hud );
		pause.scrboost_btn = obj ( "scrboost_btn", hud );
		pause.scorego = label ( "scorego", hud, "0" );
		// heart_sprite and the pause, game-over, extra-life and demo panels start hidden, while
		// the HUD buttons and the score label start shown.
		pause.heart_sprite = obj ( "heart_sprite", hud, 0, 0, false );
		pause.pauseScreen = obj ( "pauseScreen", ui, 0, 0, false );
		pause.resume_btn = obj ( "resume_btn", pause.pauseScreen );
		pause.restart_btn = obj ( "restart_btn", pause.pauseScreen );
		pause.options_btn = obj ( "options_btn", pause.pauseScreen );
		
		GameObject gameover = obj ( "gameoverScreen", ui, 0, 0, false );
		gameover_btn over = gameover.AddComponent<gameover_btn> ();
		over.gameoverscreen = gameover;
		over.Restart_btn = obj ( "Restart_btn", gameover );
		over.Menu_btn = obj ( "Menu_btn", gameover );
		over.Rateus = obj ( "Rateus", gameover );
		over.Rateus_panel = obj ( "Rateus_panel", gameover, 0, 0, false );
		over.bgsprite = obj ( "bgsprite", gameover );
		over.scorego = label ( "scorego", gameover, "0" );
		
		GameObject extraLifeScreen = obj ( "extralifeScreen", ui, 0, 0, false );
		extralife_btns extraLifeButtons = extraLifeScreen.AddComponent<extralife_btns> ();
		// One extra-life screen is shared by extralife_btns and gPowerUpManager, and gHUD receives
		// it again as extralifeScreen_panel.
		extraLifeButtons.extralifeScreen = pwrUpManager.extralifeScreen = extraLifeScreen;
		extraLifeButtons.gameoverScreen = gameover;
		extraLifeButtons.yes_btn = obj ( "yes_btn", extraLifeScreen );
		extraLifeButtons.no_btn = obj ( "no_btn", extraLifeScreen );
		
		gHUD gameHud = obj ( "gHUD", null ).AddComponent<gHUD> ();
		gameHud.gPowerUpManager = pwrUp;
		gameHud.gExtraLife = extraLife;
		gameHud.pauseScreen = pause.pauseScreen;
		gameHud.gameoverScreen = gameover;
		gameHud.gud_panel = hud;
		gameHud.extralifeScreen_panel = extraLifeScreen;
		
		demo_screen demo = obj ( "demo", ui ).AddComponent<demo_screen> ();
		demo.hud = hud;
		demo.panel = obj ( "panel", ui, 0, 0, false );
		demo.slide1 = obj ( "slide1", demo.panel, 0, 0, false );
		demo.slide2 = obj ( "slide2", demo.panel, 0, 0, false );
		demo.next_btn = demo.btn = label ( "next_btn", demo.panel, "Next" );
	}
	
	static void worldLimit ( string name, float x, float y, limit side ) {
		GameObject go = obj ( name, null, x, y );
		go.tag = TAG_DEF.worldLimit;
		go.AddComponent<worldLimit> ().LimitSide = side;
	}
	
	static void spawnPoint ( string name, float x, float y, spawnDir dir ) {
		GameObject go = obj ( name, null, x, y );
		go.tag = TAG_DEF.vehicleSpawnPoint;
		go.AddComponent<spawnpoint> ().carMoveDir = dir;
	}
	
	static void pedestrianSpawnPoint ( string name, float x, float y, float facing ) {
		GameObject go = obj ( name, null, x, y );
		go.tag = TAG_DEF.pedstrnSpawnPoint;
		go.transform.rotation = Quaternion.Euler ( 0, 0, facing );
		go.AddComponent<spawnPoint_Pedestrian> ();
	}
	
	// a vehicle faces left at rotation 0: its root on layer 9, its touch area a trigger below it
	static Rigidbody2D vehicle ( string name, float speed, GameObject explosion ) {
		GameObject root = obj ( name, null );
		root.layer = 9;
		Rigidbody2D body = root.AddComponent<Rigidbody2D> ();
		box ( root, 1, 0.5f, false );
		vehicleLogic logic = root.AddComponent<vehicleLogic> ();
		logic.speed = speed;
		logic.waitTime = 3;
		logic.explosion = explosion;
		GameObject sprite = obj ( "body", root );
		// vehicleAnimationController uses GetComponent, so the state manager that animations adds
		// must sit on this same body object. The three state names must also match the strings it
		// passes to setAnimationTo.
		sprite.AddComponent<vehicleAnimationController> ();
		animations ( sprite, "normal", "wait", "crashed" );
		GameObject touchArea = obj ( "touchArea", root );
		touchArea.tag = TAG_DEF.vehicle_swipe;
		box ( touchArea, 1.4f, 1, true );
		// swipe_GameObjetHandle finds vehicleLogic with GetComponentInParent, which reaches the
		// root from this child.
		touchArea.AddComponent<swipe_GameObjetHandle> ();
		// At local x -0.55, rayOrigin is 0.05 past the left end of the 1-wide root box (half width
		// 0.5), which is the front of a vehicle that faces left.
		logic.rayOrigin = obj ( "rayOrigin", root, -0.55f, 0 );
		logic.glowLocation = obj ( "glowLocation", root, 0, 0, false );
		EngineHost.asPrefab ( root );
		return body;
	}
	
	static Rigidbody2D pedestrian () {
		GameObject root = obj ( "Pedestrian", null );
		Rigidbody2D body = root.AddComponent<Rigidbody2D> ();
		box ( root, 0.4f, 0.4f, false );
		root.AddComponent<pedestrianLogic> ();
		root.AddComponent<WalkStartAhead> ();
		delay ( root, 10, "waitIsOver", delayType.OneTime, true );
		animations ( obj ( "body", root ), "idle", "walk" );
		EngineHost.asPrefab ( root );
		return body;
	}
}

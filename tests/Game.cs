using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior ( DisableTestParallelization = true )]

// drives the game as the start does: a fresh run on a new PlayerPrefs file, the scene list handed over, tr_MainMenu open
static class Game {
	public static List<string> log = new List<string> ();
	// the PlayerPrefs file of this test run, gone when the run ends
	static string prefs = Path.Combine ( Path.GetTempPath (), "trafficrush-tests-" + Guid.NewGuid () + ".prefs" );

	/// <summary>
	/// File.Delete does not throw on a missing file, so this also holds when no test wrote prefs.
	/// </summary>
	static Game () { AppDomain.CurrentDomain.ProcessExit += ( sender, e ) => File.Delete ( prefs ); }

	// keepPrefs: the next run of the same player, on what the last one saved
	public static void start ( bool tutorialSeen = true, bool keepPrefs = false ) {
		log.Clear ();
		EngineHost.output = log.Add;
		EngineHost.setScenes ( BuildSettings.scenes );
		// Deleted before reset, so reset reads an empty file and the run starts as a new player.
		if ( !keepPrefs ) { File.Delete ( prefs ); }
		EngineHost.reset ( prefs );
		GameObjectTracker.resetObjectTracker ();
		GameStateManager.resetGameState ();
		GameScoreManager.resetCurrentScore ();
		GameScoreManager.playerBest = 0;
		GamePowerUps.resetPowerUp ();
		// Removes lives one at a time until none are left, whatever number the last test left.
		while ( GamePowerUps.doesPlayerHaveExtraLife () ) { GamePowerUps.subExtraLife (); }
		GameSaveManager.saveComplete ();
		// These static callbacks outlive the scene, so handlers set by the last run's objects are
		// dropped.
		InputManager.TouchBegin = InputManager.TouchMoved = InputManager.TouchEnded = InputManager.TapCallBack = InputManager.HoldCallBack = null;
		StoreEvents.OnSoomlaStoreInitialized = null;
		// Set before level 0 loads, so the first New Game skips the tutorial.
		if ( tutorialSeen ) { PlayerPrefs.SetInt ( "demo", 1 ); }
		EngineHost.loadLevel ( 0 );
		EngineHost.frame ();
	}

	// a new game from the main menu; vehicles: how many the difficulty asks for (null: the game's own steps)
	public static void play ( int? vehicles = null ) {
		start ();
		EngineHost.gui ( "New Game" );
		if ( vehicles != null ) {
			// Only after New Game has loaded the play scene does gDifficultyManager exist to be
			// found.
			gDifficultyManager d = component<gDifficultyManager> ( "gDifficultyManager" );
			d.isDebug = true;
			d.d_Count = vehicles.Value;
		}
	}

	public static T component<T> ( string name ) where T : class { return GameObject.Find ( name ).GetComponent<T> (); }
	public static bool active ( string path ) { return find ( path ) != null; }
	public static string label ( string path ) { return find ( path ).GetComponent<UILabel> ().text; }

	// the first active untagged object at path (NAME or PARENT/NAME)
	public static GameObject find ( string path ) {
		// The leading "/" makes a name match only a whole segment. For example, "panel" matches
		// "x/panel" but not "gud_panel". Tagged objects such as vehicles are never found.
		return GameObject.FindGameObjectsWithTag ( "Untagged" ).FirstOrDefault ( go => ( "/" + EngineHost.path ( go ) ).EndsWith ( "/" + path ) );
	}

	public static GameObject[] vehicles () { return GameObject.FindGameObjectsWithTag ( TAG_DEF.vehicleGameObject ); }

	public static Vector2 heading ( GameObject vehicle ) {
		switch ( vehicle.GetComponent<vehicleLogic> ().spawnDir ) {
			case spawnDir.HORIZONTAL_RIGHT: return new Vector2 ( 1, 0 );
			case spawnDir.HORIZONTAL_LEFT: return new Vector2 ( -1, 0 );
			case spawnDir.VERTICAL_UP: return new Vector2 ( 0, 1 );
			default: return new Vector2 ( 0, -1 );
		}
	}

	// the first vehicle, once it is well on screen
	public static GameObject onScreenVehicle () {
		Assert.True ( waitUntil ( () => vehicles ().Length > 0, 5 ) );
		EngineHost.run ( 1.5f );
		return vehicles ()[0];
	}

	// how far go moves in seconds
	public static Vector3 moved ( GameObject go, float seconds ) {
		Vector3 from = go.transform.position;
		EngineHost.run ( seconds );
		return go.transform.position - from;
	}

	public static Vector3 screen ( GameObject go ) { return Camera.main.WorldToScreenPoint ( go.transform.position ); }
	// a swipe from the vehicle, 200 pixels the way it drives
	public static void swipeOff ( GameObject car ) {
		Vector3 p = screen ( car );
		// Screen y grows upward (origin bottom left), so VERTICAL_UP's (0, 1) also points up on
		// screen.
		Vector2 h = heading ( car ) * 200;
		EngineHost.swipe ( p.x, p.y, p.x + h.x, p.y + h.y );
	}

	public static void tap ( GameObject go ) { Vector3 p = screen ( go ); EngineHost.tap ( p.x, p.y ); }

	// runs frames until done, for at most seconds; the game reseeds its random numbers from the clock
	public static bool waitUntil ( Func<bool> done, float seconds ) {
		for ( int frame = 0; frame * EngineHost.frameTime < seconds; frame++ ) {
			if ( done () ) { return true; }
			// 25 frames are 0.5 s of game time; a 1 ms sleep lets the clock move, so reseeds from
			// it in this tight loop need not repeat.
			if ( frame % 25 == 0 ) { Thread.Sleep ( 1 ); }
			EngineHost.frame ();
		}
		return done ();
	}
}

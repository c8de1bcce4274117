/*
 * plays the gameplay scene: crashes between vehicles and with pedestrians, the extra life offer,
 * pause, power-ups, the falling star, the game over screen and the saved best score. Game.play(0)
 * asks for no vehicles, so tests place their own and move them by hand; Game.play() lets the game
 * spawn until vehicles crash, waiting up to 300 seconds of game time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests {
	// the active vehicles, pedestrians and untagged objects
	static IEnumerable<GameObject> all () { return Game.vehicles ().Concat ( GameObject.FindGameObjectsWithTag ( "Untagged" ) ).Concat ( GameObject.FindGameObjectsWithTag ( TAG_DEF.pedestrian ) ); }
	static GameObject[] named ( string name ) { return all ().Where ( go => go.name == name ).ToArray (); }
	// vehicles and pedestrians, tagged yet or not
	static IEnumerable<GameObject> bodies () { return all ().Where ( go => go.GetComponent<Rigidbody2D> () != null ); }

	[Fact]
	public void crossingVehiclesCrashIntoOneExplosionAndTheGameOverScreen () {
		Game.play ();
		Assert.True ( Game.waitUntil ( GameStateManager.isGameOver, 300 ) );
		EngineHost.frame ();
		// one crash gives one explosion, with two objects named crashed, and the explosion's
		// position must equal that of bgsprite.
		GameObject explosion = named ( "explosion(Clone)" ).Single ();
		Assert.Equal ( 2, named ( "crashed" ).Length );
		Assert.True ( Game.active ( "gameoverScreen" ) );
		Assert.False ( Game.active ( "gud_panel" ) );
		Assert.Equal ( GameScoreManager.currentScore.ToString (), Game.label ( "gameoverScreen/scorego" ) );
		Assert.Equal ( explosion.transform.position, Game.find ( "bgsprite" ).transform.position );
		// after the crash every vehicle stands still: none moves in half a second.
		Assert.All ( Game.vehicles (), car => Assert.Equal ( 0, Game.moved ( car, 0.5f ).magnitude ) );
	}

	// a vehicle as the spawn manager makes one
	static GameObject vehicle ( spawnDir dir, float x ) {
		// the car prefab is a Rigidbody2D; its GameObject is placed on y = -4 at x, with the
		// direction set before any frame runs its Start.
		GameObject car = ( Object.Instantiate ( Game.component<gSpawnManager> ( "gSpawnManager" ).prfb_Car, new Vector3 ( x, -4 ), Quaternion.identity ) as Rigidbody2D ).gameObject;
		car.GetComponent<vehicleLogic> ().spawnDir = dir;
		return car;
	}

	[Fact]
	public void contactEndsTheGameUnlessBothVehiclesShareTheLane () {
		Game.play ( 0 );
		GameObject ahead = vehicle ( spawnDir.VERTICAL_DOWN, -6 ), behind = vehicle ( spawnDir.VERTICAL_DOWN, -3 );
		GameObject down = vehicle ( spawnDir.VERTICAL_DOWN, 0 ), right = vehicle ( spawnDir.HORIZONTAL_RIGHT, 3 ), hit = vehicle ( spawnDir.HORIZONTAL_LEFT, 6 );
		// a frame so the new vehicles start before they are moved.
		EngineHost.frame ();
		// behind overlaps ahead from 0.3 above, both driving down: a contact in one lane, which
		// must leave the game running and both colliders on.
		behind.transform.position = ahead.transform.position + new Vector3 ( 0, 0.3f );
		EngineHost.frame ();
		Assert.False ( GameStateManager.shouldGameplayUpdateStop );
		Assert.True ( ahead.GetComponent<BoxCollider2D> ().enabled && behind.GetComponent<BoxCollider2D> ().enabled );
		Assert.Empty ( named ( "crashed" ) );
		// right, driving across, is put on down: crossing vehicles end the game.
		right.transform.position = down.transform.position + new Vector3 ( 0.5f, 0.3f );
		EngineHost.frame ();
		Assert.True ( GameStateManager.isGameOver () );
		// game over is cleared so the pedestrian placed on hit can end it again.
		GameStateManager.resetGameState ();
		Object.Instantiate ( Game.component<gSpawnManager> ( "gSpawnManager" ).prfb_Pedestrian, hit.transform.position, Quaternion.identity );
		EngineHost.frame ();
		Assert.True ( GameStateManager.isGameOver () );
		// EngineHost logs an exception thrown in a script's method as a line starting Exception,
		// so none may have been thrown.
		Assert.DoesNotContain ( Game.log, line => line.StartsWith ( "Exception" ) );
	}

	[Fact]
	public void anExtraLifeOffersToGoOnYesClearsTheWrecksNoEndsTheGame () {
		Game.play ();
		GamePowerUps.addExtraLife ();
		GamePowerUps.addExtraLife ();
		// with extra lives, a crash opens this offer instead of ending the game.
		Assert.True ( Game.waitUntil ( () => Game.active ( "extralifeScreen" ), 300 ) );
		EngineHost.frame ();
		Assert.False ( GameStateManager.isGameOver () );
		// wrecks are bodies whose box collider is off.
		GameObject[] wrecks = bodies ().Where ( go => !go.GetComponent<BoxCollider2D> ().enabled ).ToArray ();
		EngineHost.click ( "yes_btn" );
		// two wrecks go; the game keeps two a crash, so in a three-way crash the third stays
		Assert.Equal ( wrecks.Length - 2, wrecks.Count ( wreck => wreck != null ) );
		// the tracker's vehicle count must match the vehicles left in the scene once the wrecks
		// go.
		Assert.Equal ( bodies ().Count ( go => go.GetComponent<vehicleLogic> () != null ), GameObjectTracker.getVehicleCount () );
		Assert.False ( GameStateManager.shouldGameplayUpdateStop );
		Assert.False ( Game.active ( "extralifeScreen" ) );
		// the heart stays shown while an extra life is left, and goes once the no button ends the
		// game.
		Assert.True ( Game.active ( "heart_sprite" ) );
		Assert.True ( Game.waitUntil ( () => Game.active ( "extralifeScreen" ), 300 ) );
		EngineHost.frame ();
		EngineHost.click ( "no_btn" );
		Assert.True ( GameStateManager.isGameOver () );
		Assert.True ( Game.active ( "gameoverScreen" ) );
		Assert.False ( Game.active ( "heart_sprite" ) );
	}

	[Fact]
	public void thePauseMenuStopsResumesRestartsAndLeaves () {
		Game.play ( 1 );
		GameObject car = Game.onScreenVehicle ();
		EngineHost.click ( "pause_btn" );
		Assert.True ( Game.active ( "pauseScreen" ) );
		Assert.False ( Game.active ( "pause_btn" ) );
		// paused, the vehicle does not move in a whole second; resumed, it covers more than 0.3 in
		// half a second.
		Assert.Equal ( 0, Game.moved ( car, 1 ).magnitude );
		EngineHost.click ( "resume_btn" );
		Assert.False ( Game.active ( "pauseScreen" ) );
		Assert.True ( Game.moved ( car, 0.5f ).magnitude > 0.3f );
		Assert.True ( Game.active ( "blizz_btn" ) && Game.active ( "scrboost_btn" ) );
		// a score set by hand reaches the HUD label and the best score pref after one frame.
		GameScoreManager.currentScore = 1;
		EngineHost.frame ();
		Assert.Equal ( "1", Game.label ( "gud_panel/scorego" ) );
		Assert.Equal ( 1, PlayerPrefs.GetInt ( "BestScore" ) );
		EngineHost.click ( "pause_btn" );
		EngineHost.click ( "restart_btn" );
		Assert.Equal ( 0, GameScoreManager.currentScore );
		Assert.False ( GameStateManager.isPaused () );
		Assert.True ( Game.active ( "pause_btn" ) );
		// after the restart a new vehicle comes on screen; one tap logs one glow line.
		Game.tap ( Game.onScreenVehicle () );
		Assert.Single ( Game.log, line => line.StartsWith ( "glow " ) );
		EngineHost.click ( "pause_btn" );
		// the path picks the pause screen's options button, which leads to the main menu with
		// gameplay no longer stopped.
		EngineHost.click ( "pauseScreen/options_btn" );
		Assert.Equal ( GameScenes.MAINMENU, Application.loadedLevelName );
		Assert.False ( GameStateManager.shouldGameplayUpdateStop );
	}

	[Fact]
	public void blizzardSlowsAndBoosterDoublesForTheirTimeOnce () {
		Game.play ( 1 );
		GameObject car = Game.onScreenVehicle ();
		float speed = car.GetComponent<vehicleLogic> ().speed;
		Assert.Same ( Game.component<gPowerUpManager> ( "gPowerUpManager" ), gPowerUpManager.getInstance () );
		EngineHost.click ( "blizz_btn" );
		EngineHost.click ( "scrboost_btn" );
		// the halves cancel, so the expected value is speed times BLIZZARD_GAMESPEED; the distance
		// in 0.5 s doubled is the speed per second, checked to two decimals.
		Assert.Equal ( speed * 0.5f * GamePowerUps.BLIZZARD_GAMESPEED / 0.5f, Game.moved ( car, 0.5f ).magnitude * 2, 2 );
		EngineHost.run ( 5 );
		// pressed again at about 5.6 s, neither power-up may start over.
		EngineHost.click ( "blizz_btn" );
		EngineHost.click ( "scrboost_btn" );
		Game.swipeOff ( car );
		Assert.True ( Game.waitUntil ( () => car == null, 4 ) );
		// the one vehicle swiped off under the booster scores exactly BOOSTER_GAMESCORE.
		Assert.Equal ( GamePowerUps.BOOSTER_GAMESCORE, GameScoreManager.currentScore );
		// this takes the clock at least 10 s past the first presses, by which both multipliers
		// must be back to 1.
		EngineHost.run ( 10 - 5.6f );
		Assert.Equal ( 1, GameStateManager.gameSpeedMultiplier );
		Assert.Equal ( 1, GameScoreManager.gameScoreMultiplier );
	}

	[Fact]
	public void aStarFallsAtTheNextStarScoreAndTappingItGivesAnExtraLife () {
		Game.play ( 0 );
		// the score reaches the next star drop score and then passes it by 100; one star must then
		// fall within x -4 to 4.
		GameScoreManager.currentScore = GamePowerUps.nextStarDropScore;
		EngineHost.run ( 0.1f );
		GameScoreManager.currentScore += 100;
		EngineHost.run ( 0.2f );
		GameObject star = GameObject.FindGameObjectsWithTag ( TAG_DEF.pickups ).Single ();
		Assert.InRange ( star.transform.position.x, -4, 4 );
		Assert.True ( Game.moved ( star, 0.1f ).y < 0 );
		float x = star.transform.position.x;
		// a tap collects it as an extra life and destroys it; the next star drops at a different
		// x.
		Game.tap ( star );
		Assert.True ( GamePowerUps.doesPlayerHaveExtraLife () );
		Assert.True ( star == null );
		Assert.NotEqual ( x, GameObject.FindGameObjectsWithTag ( TAG_DEF.pickups ).Single ().transform.position.x );
		GamePowerUps.subExtraLife ();
		// with the life taken back, the untouched star is gone within 3 s and no life was gained.
		EngineHost.run ( 3 );
		Assert.Empty ( GameObject.FindGameObjectsWithTag ( TAG_DEF.pickups ) );
		Assert.False ( GamePowerUps.doesPlayerHaveExtraLife () );
	}

	[Fact]
	public void theGameOverScreenRestartsGoesToTheMenuAndRates () {
		Game.play ( 0 );
		GameScoreManager.currentScore = 5;
		GameStateManager.initiateGameOver ();
		// two frames bring the game over screen up before its buttons are clicked.
		EngineHost.run ( 0.04f );
		EngineHost.click ( "Rateus" );
		Assert.Contains ( "OpenURL market://details?id=com.welravik.trafficrushhour", Game.log );
		GameObject oldHud = GameObject.Find ( "gHUD" );
		// restart loads the gameplay level anew: the old HUD is destroyed and the score is back at
		// 0.
		EngineHost.click ( "Restart_btn" );
		Assert.True ( oldHud == null );
		Assert.Equal ( GameScenes.GAMEPLAY_SCREEN, Application.loadedLevelName );
		Assert.Equal ( 0, GameScoreManager.currentScore );
		Assert.False ( Game.active ( "gameoverScreen" ) );
		GameStateManager.initiateGameOver ();
		EngineHost.run ( 0.04f );
		EngineHost.click ( "Menu_btn" );
		Assert.Equal ( GameScenes.MAINMENU, Application.loadedLevelName );
		Assert.False ( GameStateManager.isGameOver () );
	}

	[Fact]
	public void thePlayersBestIsSavedAtGameOverAndLoadedInTheNextRun () {
		Game.play ( 1 );
		Game.swipeOff ( Game.onScreenVehicle () );
		Assert.True ( Game.waitUntil ( () => GameScoreManager.currentScore == 1, 5 ) );
		GameStateManager.initiateGameOver ();
		EngineHost.frame ();
		int best = GameScoreManager.playerBest;
		Assert.Equal ( 1, best );
		// the same prefs file is kept and the tutorial flag is not set again, so a closed tutorial
		// and a best of 1 can only come from what the first run saved.
		Game.start ( false, true );
		Assert.Equal ( best.ToString (), Game.label ( "totalscorego" ) );
		EngineHost.gui ( "New Game" );
		Assert.Equal ( best, GameScoreManager.playerBest );
		Assert.False ( Game.active ( "panel" ) );
	}
}

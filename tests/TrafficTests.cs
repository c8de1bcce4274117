/*
 * xUnit tests that play the traffic game through the Game and EngineHost helpers, checking vehicle
 * motion and scoring, difficulty steps, spawn-point use, queuing, tap and swipe control, touch
 * classification and pedestrians. Each test starts a round with Game.play, advances simulated time
 * with EngineHost.run, EngineHost.frame or Game.waitUntil, and then asserts on scene objects, the
 * static score and tracker state, and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests {
	[Fact]
	public void vehiclesSpawnDriveTheirLaneAndScoreWhenTheyLeave () {
		Game.play ( 1 );
		GameObject car = Game.onScreenVehicle ();
		Vector2 moved = Game.moved ( car, 1 );
		Vector2 heading = Game.heading ( car );
		// The displacement over one second, projected onto the heading, must equal the vehicle's
		// speed to two decimals.
		Assert.Equal ( car.GetComponent<vehicleLogic> ().speed, moved.x * heading.x + moved.y * heading.y, 2 );
		// For a heading along one axis, this sum is the sideways drift, which must be zero.
		Assert.Equal ( 0, moved.x * heading.y + moved.y * heading.x, 3 );
		Assert.True ( Game.waitUntil ( () => GameScoreManager.currentScore == 1, 30 ) );
		// Unity's overloaded equality makes a destroyed GameObject compare equal to null, so this
		// confirms the scored car was removed.
		Assert.True ( car == null );
		Assert.Equal ( 1, PlayerPrefs.GetInt ( "savedcars" ) );
		Assert.Equal ( 1, PlayerPrefs.GetInt ( "totalPlayerScore" ) );
		// The tracker spawns a replacement within three seconds.
		Assert.True ( Game.waitUntil ( () => Game.vehicles ().Length == 1, 3 ) );
		Assert.Equal ( 1, GameObjectTracker.getVehicleCount () );
	}

	[Fact]
	public void difficultyStepsWithTheScore () {
		Game.play ();
		int[] scores = { 0, 3, 4, 14, 15, 44, 45, 49, 50, 84, 85, 99, 100 };
		// Paired by index with scores, each pair brackets a step: for example, 3 still needs 2
		// vehicles but 4 needs 5, and 44 needs 7 but 45 needs 8.
		int[] required = { 2, 2, 5, 5, 7, 7, 8, 8, 9, 9, 10, 10, 10 };
		for ( int i = 0; i < scores.Length; i++ ) {
			GameStateManager.initiatePause ();
			GameScoreManager.currentScore = scores[i];
			EngineHost.frame ();
			Assert.Equal ( required[i], GameObjectTracker.getRequiredNoOfVehicle () );
		}
	}

	[Fact]
	public void spawnPointsInUseAreSkippedAndVerticalOnesSpawnNoSpecialCars () {
		Game.play ( 0 );
		GameObject spawner = GameObject.Find ( "gSpawnManager" );
		for ( int round = 0; round < 20; round++ ) {
			// Five spawn requests are made per round, but only four cars with four distinct
			// spawnDir values appear, so the fifth request finds every point in use.
			for ( int i = 0; i < 5; i++ ) { spawner.SendMessage ( "spawnANewCar" ); }
			EngineHost.frame ();
			GameObject[] cars = Game.vehicles ();
			Assert.Equal ( 4, cars.Length );
			Assert.Equal ( 4, cars.Select ( c => c.GetComponent<vehicleLogic> ().spawnDir ).Distinct ().Count () );
			foreach ( GameObject car in cars ) {
				spawnDir dir = car.GetComponent<vehicleLogic> ().spawnDir;
				if ( dir == spawnDir.VERTICAL_UP || dir == spawnDir.VERTICAL_DOWN ) {
					Assert.Contains ( car.name, new[] { "Bike(Clone)", "Car(Clone)", "YellowCar(Clone)" } );
				}
				GameObject.Find ( "gObjectTracker" ).GetComponent<gObjectTracker> ().removeCarFromScene ( car );
			}
			// The predicate never holds, so this only lets 0.04 seconds pass before the next
			// round.
			Game.waitUntil ( () => false, 0.04f );
		}
		Assert.Equal ( 0, GameObjectTracker.getVehicleCount () );
	}

	[Fact]
	public void aVehicleStopsBehindACarAheadInItsLane () {
		Game.play ( 2 );
		Game.component<gSpawnManager> ( "gSpawnManager" ).isTest = true;
		// Waits until the single car has come down below y 2.5 before tapping it.
		Assert.True ( Game.waitUntil ( () => Game.vehicles ().Length == 1 && Game.vehicles ()[0].transform.position.y < 2.5f, 10 ) );
		GameObject first = Game.vehicles ()[0];
		Game.tap ( first );
		Assert.True ( Game.waitUntil ( () => Game.vehicles ().Length == 2, 2 ) );
		GameObject second = Game.vehicles ()[1];
		EngineHost.run ( 1.5f );
		// The second car must be stopped behind the tapped one, at a gap of 1.0 to 1.35 units.
		Assert.Equal ( 0, Game.moved ( second, 0.5f ).magnitude, 3 );
		Assert.InRange ( second.transform.position.y - first.transform.position.y, 1.0f, 1.35f );
		EngineHost.run ( 1 );
		// After about three seconds the first car's wait has ended, and the second car moves down
		// again.
		Assert.True ( Game.moved ( second, 0.5f ).y < -0.3f );
	}

	[Fact]
	public void tappingAVehicleMakesItWaitAndASwipeItsWaySendsItOff () {
		Game.play ( 1 );
		GameObject car = Game.onScreenVehicle ();
		Game.tap ( car );
		// A tap keeps the car still for at least 2.8 seconds, after which it drives on.
		Assert.Equal ( 0, Game.moved ( car, 2.8f ).magnitude, 3 );
		Assert.True ( Game.moved ( car, 1 ).magnitude > 0.5f );
		Vector3 p = Game.screen ( car );
		Vector2 heading = Game.heading ( car ) * 200;
		// The swapped components make the swipe cross the heading, so it must not launch the car.
		EngineHost.swipe ( p.x, p.y, p.x + heading.y, p.y + heading.x );
		Assert.True ( Game.moved ( car, 0.2f ).magnitude < 0.4f );
		Game.swipeOff ( car );
		// Once swiped off, the car moves at swipeSpeedIncreased, so it covers that speed times 0.2
		// in 0.2 seconds.
		Assert.Equal ( car.GetComponent<vehicleLogic> ().swipeSpeedIncreased * 0.2f, Game.moved ( car, 0.2f ).magnitude, 2 );
	}

	[Fact]
	public void aQuickTouchIsATapAndALongerOneAHold () {
		Game.play ( 1 );
		GameObject car = Game.onScreenVehicle ();
		int taps = 0, holds = 0, ends = 0;
		InputManager.TapCallBack += () => taps++;
		InputManager.HoldCallBack += () => holds++;
		InputManager.TouchEnded += () => ends++;
		Vector3 p = Game.screen ( car );
		// A 0.04 second touch fires one tap and one end; the 0.5 second touch below adds a hold.
		EngineHost.hold ( p.x, p.y, 0.04f );
		Assert.Equal ( new[] { 1, 0, 1 }, new[] { taps, holds, ends } );
		// Lets the wait from the first tap run out before the hold.
		EngineHost.run ( 3 );
		p = Game.screen ( car );
		EngineHost.hold ( p.x, p.y, 0.5f );
		Assert.Equal ( new[] { 1, 1, 2 }, new[] { taps, holds, ends } );
		Assert.Equal ( 0, Game.moved ( car, 2 ).magnitude, 3 );
	}

	[Fact]
	public void aTappedPedestrianWalksAcrossAndScoresOneLeftAloneGoes () {
		Game.play ( 0 );
		Assert.True ( Game.waitUntil ( () => GameObject.FindGameObjectsWithTag ( TAG_DEF.pedestrian ).Length == 1, 60 ) );
		GameObject walker = GameObject.FindGameObjectsWithTag ( TAG_DEF.pedestrian )[0];
		EngineHost.run ( 0.5f );
		Assert.NotNull ( walker.GetComponentInChildren<tallelio_SpriteAnimator> () );
		Assert.Equal ( "idle", walker.GetComponentInChildren<tallelio_SpriteAnimator> ().uniqueName );
		Game.tap ( walker );
		Assert.Equal ( "walk", walker.GetComponentInChildren<tallelio_SpriteAnimator> ().uniqueName );
		Vector3 up = walker.transform.up;
		Vector2 moved = Game.moved ( walker, 1 );
		// A tapped pedestrian walks about one unit per second along transform.up, then leaves and
		// scores within 1.9 more seconds.
		Assert.Equal ( 1, moved.x * up.x + moved.y * up.y, 1 );
		EngineHost.run ( 1.9f );
		Assert.True ( walker == null );
		Assert.Equal ( 1, GameScoreManager.currentScore );
		Assert.True ( Game.waitUntil ( () => GameObject.FindGameObjectsWithTag ( TAG_DEF.pedestrian ).Length == 1, 60 ) );
		GameObject idle = GameObject.FindGameObjectsWithTag ( TAG_DEF.pedestrian )[0];
		// An untapped pedestrian is still present after 9.5 seconds and gone by 10.1, with no
		// score added.
		EngineHost.run ( 9.5f );
		Assert.True ( idle != null );
		EngineHost.run ( 0.6f );
		Assert.True ( idle == null );
		Assert.Equal ( 1, GameScoreManager.currentScore );
		Assert.Equal ( 0, GameObjectTracker.getPedstrnCount () );
	}
}

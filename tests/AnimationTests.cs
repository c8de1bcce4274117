/*
 * checks the sprite animator on a spawned vehicle, then lookAt2D and anim_blink, which no game
 * scene places, each in a one-scene list that open builds and starts.
 */
using System;
using UnityEngine;
using Xunit;

public class AnimationTests {
	[Fact]
	public void aVehicleShowsNormalThenWaitAndItsFramesAdvanceWithTheDelay () {
		// each animator holds two sprites, so one delay shows the other and a second delay shows
		// the first again; a tap then switches to the wait state.
		Game.play ( 1 );
		GameObject car = Game.onScreenVehicle ();
		tallelio_SpriteAnimator animator = car.GetComponentInChildren<tallelio_SpriteAnimator> ();
		Assert.Equal ( "normal", animator.uniqueName );
		SpriteRenderer sprite = animator.GetComponent<SpriteRenderer> ();
		Sprite shown = sprite.sprite;
		EngineHost.run ( animator.delay );
		Assert.NotEqual ( shown, sprite.sprite );
		EngineHost.run ( animator.delay );
		Assert.Equal ( shown, sprite.sprite );
		Game.tap ( car );
		Assert.Equal ( "wait", car.GetComponentInChildren<tallelio_SpriteAnimator> ().uniqueName );
	}

	// a scene of its own: these parts are placed by no scene of the game
	static void open ( Action build ) {
		Game.start ();
		// start resets the run, then the scene list becomes this one scene; loadLevel builds it at
		// once, so locals the build sets are ready on return.
		EngineHost.setScenes ( Tuple.Create ( "toolkit", build ) );
		EngineHost.loadLevel ( 0 );
		EngineHost.frame ();
	}

	[Fact]
	public void lookAt2DTurnsToItsTarget () {
		GameObject looker = null;
		open ( () => {
			GameObject target = new GameObject ( "target" );
			target.transform.position = new Vector3 ( -3, 3 );
			looker = new GameObject ( "looker" );
			looker.AddComponent<lookAt2D> ().lookAtGameObject = target;
		} );
		// the target sits at (-3, 3) from the looker at the origin, so up must point along (-3,
		// 3)/4.24, about (-0.707, 0.707).
		Assert.Equal ( -0.707f, looker.transform.up.x, 2 );
		Assert.Equal ( 0.707f, looker.transform.up.y, 2 );
	}

	[Fact]
	public void animBlinkTogglesItsSpriteThroughItsDelay () {
		SpriteRenderer sprite = null;
		open ( () => {
			GameObject blinker = new GameObject ( "blinker" );
			sprite = blinker.AddComponent<SpriteRenderer> ();
			blinker.AddComponent<anim_blink> ();
			Delay d = blinker.AddComponent<Delay> ();
			d.delaySeconds = 0.5f;
			d.funcName = "toggleVisibilty";
			d.Call = delayType.Repeat;
		} );
		EngineHost.run ( 0.6f );
		Assert.False ( sprite.enabled );
		EngineHost.run ( 0.5f );
		Assert.True ( sprite.enabled );
	}
}

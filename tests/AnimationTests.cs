using System;
using UnityEngine;
using Xunit;

public class AnimationTests {
	[Fact]
	public void aVehicleShowsNormalThenWaitAndItsFramesAdvanceWithTheDelay () {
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

	[Fact]
	public void lookAt2DTurnsToItsTargetAndAnimBlinkTogglesItsSprite () {
		GameObject looker = null, target = null, blinker = null;
		Game.start ();
		EngineHost.setScenes ( Tuple.Create<string, Action> ( "toolkit", () => {
			target = new GameObject ( "target" );
			target.transform.position = new Vector3 ( -3, 3 );
			looker = new GameObject ( "looker" );
			looker.AddComponent<lookAt2D> ().lookAtGameObject = target;
			blinker = new GameObject ( "blinker" );
			blinker.AddComponent<SpriteRenderer> ();
			blinker.AddComponent<anim_blink> ();
			Delay d = blinker.AddComponent<Delay> ();
			d.delaySeconds = 0.5f;
			d.funcName = "toggleVisibilty";
			d.Call = delayType.Repeat;
		} ) );
		EngineHost.loadLevel ( 0 );
		EngineHost.frame ();
		Assert.Equal ( -0.707f, looker.transform.up.x, 2 );
		Assert.Equal ( 0.707f, looker.transform.up.y, 2 );
		SpriteRenderer sprite = blinker.GetComponent<SpriteRenderer> ();
		EngineHost.run ( 0.6f );
		Assert.False ( sprite.enabled );
		EngineHost.run ( 0.5f );
		Assert.True ( sprite.enabled );
	}
}

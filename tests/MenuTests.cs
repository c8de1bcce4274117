/*
 * drives the main menu, its OnGUI buttons, the tutorial, the options screens and the store through
 * clicks and presses, then checks the loaded level, label texts, PlayerPrefs and logged lines.
 * Opened links show up as OpenURL lines in Game.log.
 */
using Soomla.Store.Example;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void theMainMenuShowsTheBestScoreAndOpensEachScreen () {
		Game.start ();
		PlayerPrefs.SetInt ( "BestScore", 42 );
		// a frame after the pref changes lets the menu read the new best score into its label.
		EngineHost.frame ();
		Assert.Equal ( "42", Game.label ( "totalscorego" ) );
		EngineHost.click ( "more_btn" );
		Assert.Contains ( "OpenURL http://more-games.example/", Game.log );
		string[] buttons = { "game_btn", "options_btn", "store_btn" };
		string[] levels = { GameScenes.GAMEPLAY_SCREEN, "options", "store" };
		for ( int i = 0; i < buttons.Length; i++ ) {
			// each button leaves the menu, so level 0 is loaded again, with one frame, before the
			// next click.
			EngineHost.loadLevel ( 0 );
			EngineHost.frame ();
			EngineHost.click ( buttons[i] );
			Assert.Equal ( levels[i], Application.loadedLevelName );
		}
	}

	[Fact]
	public void theOnGuiMenuOpensANewGameAndTheStore () {
		Game.start ();
		EngineHost.gui ( "New Game" );
		Assert.Equal ( GameScenes.GAMEPLAY_SCREEN, Application.loadedLevelName );
		// a second start gives a fresh run back on the main menu for the other button.
		Game.start ();
		EngineHost.gui ( "Store" );
		Assert.Equal ( "store", Application.loadedLevelName );
	}

	[Fact]
	public void theFirstGameShowsTheTutorialOnce () {
		// false leaves the tutorial flag unset, so the first game opens the tutorial with time
		// stopped and the HUD hidden.
		Game.start ( false );
		EngineHost.gui ( "New Game" );
		Assert.Equal ( 0, Time.timeScale );
		Assert.False ( Game.active ( "gud_panel" ) );
		Assert.True ( Game.active ( "slide1" ) );
		EngineHost.click ( "next_btn" );
		Assert.False ( Game.active ( "slide1" ) );
		Assert.True ( Game.active ( "slide2" ) );
		Assert.Equal ( "Play", Game.label ( "next_btn" ) );
		EngineHost.click ( "next_btn" );
		Assert.Equal ( 1, Time.timeScale );
		Assert.False ( Game.active ( "panel" ) );
		Assert.True ( Game.active ( "gud_panel" ) );
		// loading the gameplay level again checks that the tutorial stays closed and time runs.
		EngineHost.loadLevel ( 1 );
		EngineHost.frame ();
		Assert.False ( Game.active ( "panel" ) );
		Assert.Equal ( 1, Time.timeScale );
	}

	[Fact]
	public void optionsShowStatsHelpAndRestoreEachValue () {
		Game.start ();
		PlayerPrefs.SetInt ( "BestScore", 12 );
		PlayerPrefs.SetInt ( "savedcars", 5 );
		PlayerPrefs.SetFloat ( "totaltimespent", 3725 );
		EngineHost.click ( "options_btn" );
		EngineHost.click ( "fun_btn" );
		// 3725 seconds split as 1 hour (3600), 2 minutes (120) and 5 seconds.
		Assert.Equal ( new[] { "12", "5", "1", "2", "5" }, new[] { Game.label ( "scorego" ), Game.label ( "totalscorego" ), Game.label ( "timego_hrs" ), Game.label ( "timego_min" ), Game.label ( "timego_sec" ) } );
		EngineHost.click ( "fun_screen_btn" );
		EngineHost.click ( "help_btn" );
		EngineHost.frame ();
		// help slides wrap: after slide2 the next button shows slide1 again, and only one slide is
		// active at a time.
		string[] slides = { "slide1", "slide2", "slide1" };
		foreach ( string slide in slides ) {
			Assert.True ( Game.active ( slide ) );
			Assert.Single ( GameObject.FindGameObjectsWithTag ( "Untagged" ), go => go.name.StartsWith ( "slide" ) );
			EngineHost.click ( "next_btn" );
			EngineHost.frame ();
		}
		EngineHost.click ( "help_screen_btn" );
		EngineHost.click ( "restore_btn" );
		string[] restores = { "Res_hs_btn", "Res_car_btn", "Res_time_btn" };
		string[] notices = { "HighScore", "Total Cars", "Total time" };
		for ( int i = 0; i < restores.Length; i++ ) {
			EngineHost.click ( restores[i] );
			Assert.Equal ( notices[i], Game.label ( "restoretext" ) );
			// each restore notice is still shown at 1.9 s and hidden by 2.1 s.
			EngineHost.run ( 1.9f );
			Assert.True ( Game.active ( "Restoretextroot" ) );
			EngineHost.run ( 0.2f );
			Assert.False ( Game.active ( "Restoretextroot" ) );
		}
		// the three values were set above; their sum being zero shows the restores cleared them.
		Assert.Equal ( 0, PlayerPrefs.GetInt ( "BestScore" ) + PlayerPrefs.GetInt ( "savedcars" ) + PlayerPrefs.GetFloat ( "totaltimespent" ) );
		EngineHost.click ( "Restore_back_btn" );
		EngineHost.click ( "fb_btn" );
		Assert.Contains ( "OpenURL http://facebook.com/", Game.log );
		EngineHost.click ( "back_btn" );
		Assert.Equal ( GameScenes.MAINMENU, Application.loadedLevelName );
	}

	/// <summary>
	/// opens the store from the main menu with the given game coins.
	/// </summary>
	static void store ( int coins ) {
		Game.start ();
		PlayerPrefs.SetInt ( "totalPlayerScore", coins );
		EngineHost.click ( "store_btn" );
	}

	[Fact]
	public void gameCoinsBuyAPowerUpOnceAndTooFewOpenTheRealStore () {
		store ( 6000 );
		EngineHost.click ( "coins10_btn" );
		Assert.True ( Game.active ( "y5000_btn" ) );
		// 6000 coins less the 5000 this item takes leaves 1000, too few for the coins50 item, and
		// the same item cannot be bought twice.
		EngineHost.click ( "y5000_btn" );
		Assert.False ( Game.active ( "coins_screen" ) );
		Assert.Equal ( 1000, PlayerPrefs.GetInt ( "totalPlayerScore" ) );
		Assert.Equal ( "1000", Game.label ( "gamecoins_panel/scorego" ) );
		EngineHost.click ( "coins10_btn" );
		Assert.True ( Game.active ( "already_screen" ) );
		EngineHost.click ( "already_btn_ok" );
		EngineHost.click ( "coins50_btn" );
		Assert.True ( Game.active ( "insuff_screen" ) );
		EngineHost.click ( "insuff_yes_btn" );
		Assert.True ( Game.active ( "realcoins_panel" ) );
		Assert.False ( Game.active ( "gamecoins_panel" ) );
	}

	[Fact]
	public void theStoreSellsAnExtraLifeAndNoOrOkCloseItsScreens () {
		store ( 3500 );
		EngineHost.click ( "coins50_btn" );
		EngineHost.click ( "screen_btn_n" );
		Assert.False ( Game.active ( "coins_screen" ) );
		EngineHost.click ( "coins100_btn" );
		// 3500 less 3000 for the extra life leaves 500, too few to buy it again, so the
		// insufficient screen opens.
		EngineHost.click ( "y3001_btn" );
		Assert.True ( GamePowerUps.doesPlayerHaveExtraLife () );
		Assert.Equal ( 500, PlayerPrefs.GetInt ( "totalPlayerScore" ) );
		EngineHost.click ( "coins100_btn" );
		Assert.True ( Game.active ( "insuff_screen" ) );
		EngineHost.click ( "screen_btn_ok" );
		Assert.False ( Game.active ( "insuff_screen" ) );
	}

	[Fact]
	public void realMoneyPacksLoadAndEveryPurchaseIsRefusedAsUnpaid () {
		store ( 0 );
		// three packs, as the store assets list.
		Assert.Equal ( 3, realcoins_menu_btn.VirtualCurrencyPacks.Count );
		EngineHost.click ( "coins10_btn" );
		EngineHost.click ( "insuff_yes_btn" );
		// the path form picks the button under realcoins_panel, apart from the game coins panel's
		// button of the same name.
		EngineHost.click ( "realcoins_panel/coins50_btn" );
		Assert.True ( Game.active ( "realcoins_panel/coins_screen" ) );
		EngineHost.click ( "screen_btn_y" );
		// the purchase is refused by the store layer and logged with the word unpaid.
		Assert.Contains ( Game.log, line => line.StartsWith ( "SOOMLA/UNITY" ) && line.Contains ( "unpaid" ) );
		EngineHost.click ( "screen_btn_n" );
		Assert.False ( Game.active ( "realcoins_panel/coins_screen" ) );
		EngineHost.click ( "realcoins_panel/back_btn" );
		Assert.True ( Game.active ( "gamecoins_panel" ) );
		Assert.False ( Game.active ( "realcoins_panel" ) );
	}
}

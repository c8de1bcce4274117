/*
 * Builds the store scene: a single UI Root holds a store_btn for the game-coin panel and a
 * realcoins_menu_btn for the real-money panel, and both components are given the same two panel
 * objects. The game-coin panel starts shown and the real-money panel hidden. Each panel has its
 * own back button, three coin buttons and score label, and its confirm or warning screens start
 * hidden.
 */
using UnityEngine;
using Soomla.Store.Example;

public class store : SceneBuilder {
	
	public static void build () {
		GameObject ui = obj ( "UI Root", null );
		store_btn s = ui.AddComponent<store_btn> ();
		realcoins_menu_btn r = ui.AddComponent<realcoins_menu_btn> ();
		
		// Both components hold this one panel object, and the same goes for the real-money panel
		// below; neither gets a separate copy.
		s.gamecoins_panel = r.gamecoins_panel = obj ( "gamecoins_panel", ui );
		s.back_btn = obj ( "back_btn", s.gamecoins_panel );
		s.coins10_btn = obj ( "coins10_btn", s.gamecoins_panel );
		s.coins50_btn = obj ( "coins50_btn", s.gamecoins_panel );
		s.coins100_btn = obj ( "coins100_btn", s.gamecoins_panel );
		s.scorego = label ( "scorego", s.gamecoins_panel, "0" );
		s.coins_screen = obj ( "coins_screen", s.gamecoins_panel, 0, 0, false );
		s.y5000_btn = obj ( "y5000_btn", s.coins_screen, 0, 0, false );
		s.y3000_btn = obj ( "y3000_btn", s.coins_screen, 0, 0, false );
		s.y3001_btn = obj ( "y3001_btn", s.coins_screen, 0, 0, false );
		s.screen_btn_n = obj ( "screen_btn_n", s.coins_screen );
		s.insuff_screen = obj ( "insuff_screen", s.gamecoins_panel, 0, 0, false );
		s.screen_btn_ok = obj ( "screen_btn_ok", s.insuff_screen );
		s.insuff_yes_btn = obj ( "insuff_yes_btn", s.insuff_screen );
		s.already_screen = obj ( "already_screen", s.gamecoins_panel, 0, 0, false );
		s.already_btn_ok = obj ( "already_btn_ok", s.already_screen );
		
		s.realcoins_panel = r.realcoins_panel = obj ( "realcoins_panel", ui, 0, 0, false );
		r.back_btn = obj ( "back_btn", r.realcoins_panel );
		r.coins10_btn = obj ( "coins10_btn", r.realcoins_panel );
		r.coins50_btn = obj ( "coins50_btn", r.realcoins_panel );
		r.coins100_btn = obj ( "coins100_btn", r.realcoins_panel );
		r.scorego = label ( "scorego", r.realcoins_panel, "0" );
		r.coins_screen = obj ( "coins_screen", r.realcoins_panel, 0, 0, false );
		r.screen_btn_y = obj ( "screen_btn_y", r.coins_screen );
		r.screen_btn_n = obj ( "screen_btn_n", r.coins_screen );
	}
}

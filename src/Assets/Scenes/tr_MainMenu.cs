/*
 * Builds the main menu: a UI Root with MainMenu_buttons holding four buttons stacked one unit
 * apart from y 1 down to -2, a highScore label starting at "0", and gMainMenu on its own object.
 */
using UnityEngine;

public class tr_MainMenu : SceneBuilder {
	
	public static void build () {
		GameObject ui = obj ( "UI Root", null );
		MainMenu_buttons buttons = ui.AddComponent<MainMenu_buttons> ();
		buttons.game_btn = obj ( "game_btn", ui, 0, 1 );
		buttons.options_btn = obj ( "options_btn", ui, 0, 0 );
		buttons.store_btn = obj ( "store_btn", ui, 0, -1 );
		buttons.more_btn = obj ( "more_btn", ui, 0, -2 );
		ui.AddComponent<highScore> ().totalscorego = label ( "totalscorego", ui, "0" );
		
		obj ( "gMainMenu", null ).AddComponent<gMainMenu> ();
	}
}

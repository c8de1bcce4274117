/*
 * Builds the options scene: one UI Root carries an Options_btn whose fields are filled with the
 * buttons, labels and sub-screens it works on. The six main buttons start shown. The fun, help,
 * scroll-view and restore screens and the restore text start hidden, and each holds its own
 * buttons or labels. The help screen also carries a helpmenu_btn with two slides, and only the
 * first slide starts shown.
 */
using UnityEngine;

public class options : SceneBuilder {
	
	public static void build () {
		GameObject ui = obj ( "UI Root", null );
		Options_btn o = ui.AddComponent<Options_btn> ();
		o.back_btn = obj ( "back_btn", ui );
		o.fun_btn = obj ( "fun_btn", ui );
		o.help_btn = obj ( "help_btn", ui );
		o.fb_btn = obj ( "fb_btn", ui );
		o.credits_btn = obj ( "credits_btn", ui );
		o.restore_btn = obj ( "restore_btn", ui );
		
		o.fun_screen = obj ( "fun_screen", ui, 0, 0, false );
		o.fun_screen_btn = obj ( "fun_screen_btn", o.fun_screen );
		o.scorego = label ( "scorego", o.fun_screen, "0" );
		o.totalscorego = label ( "totalscorego", o.fun_screen, "0" );
		o.timego_hrs = label ( "timego_hrs", o.fun_screen, "0" );
		o.timego_min = label ( "timego_min", o.fun_screen, "0" );
		o.timego_sec = label ( "timego_sec", o.fun_screen, "0" );
		
		o.help_screen = obj ( "help_screen", ui, 0, 0, false );
		helpmenu_btn help = o.help_screen.AddComponent<helpmenu_btn> ();
		help.slides = new GameObject[] { obj ( "slide1", o.help_screen ), obj ( "slide2", o.help_screen, 0, 0, false ) };
		help.next_btn = obj ( "next_btn", o.help_screen );
		// One object serves both as the help screen's back button for helpmenu_btn and as
		// help_screen_btn for Options_btn.
		help.back_btn = o.help_screen_btn = obj ( "help_screen_btn", o.help_screen );
		o.scrlview_screen = obj ( "scrlview_screen", ui, 0, 0, false );
		
		o.Restore_panel = obj ( "Restore_panel", ui, 0, 0, false );
		o.Res_hs_btn = obj ( "Res_hs_btn", o.Restore_panel );
		o.Res_car_btn = obj ( "Res_car_btn", o.Restore_panel );
		o.Res_time_btn = obj ( "Res_time_btn", o.Restore_panel );
		o.Restore_back_btn = obj ( "Restore_back_btn", o.Restore_panel );
		o.Restoretextroot = obj ( "Restoretextroot", ui, 0, 0, false );
		o.restoretext = label ( "restoretext", o.Restoretextroot, "" );
	}
}

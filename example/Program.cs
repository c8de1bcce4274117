// The start: hands the game's scene list to the stand-in engine, opens tr_MainMenu and runs the commands typed on its
// input (see README) until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

class Program {
	static void Main () {
		// When PLAYERPREFS_PATH is set, it says where PlayerPrefs are kept; otherwise they go to
		// .config/unity3d/TrafficRush/prefs under the user's home folder.
		string prefs = Environment.GetEnvironmentVariable ( "PLAYERPREFS_PATH" )
			?? Path.Combine ( Environment.GetFolderPath ( Environment.SpecialFolder.UserProfile ), ".config", "unity3d", "TrafficRush", "prefs" );
		EngineHost.setScenes ( BuildSettings.scenes );
		EngineHost.reset ( prefs );
		EngineHost.loadLevel ( 0 );
		EngineHost.frame ();
		string line;
		while ( !EngineHost.quit && ( line = Console.ReadLine () ) != null ) {
			if ( line.Trim () != "" && !run ( line.Trim () ) ) { Console.WriteLine ( "can't read: " + line ); }
		}
		PlayerPrefs.Save ();
	}

	static bool run ( string line ) {
		string[] w = line.Split ( ' ', StringSplitOptions.RemoveEmptyEntries );
		string rest = line.Substring ( w[0].Length ).Trim ();
		float[] n = new float[w.Length - 1];
		for ( int i = 1; i < w.Length; i++ ) {
			// Each word after the command must parse as an invariant-culture float, except after
			// click and gui, whose words are names; one bad number rejects the whole line.
			if ( w[0] != "click" && w[0] != "gui" && !float.TryParse ( w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1] ) ) { return false; }
		}
		// The key is the command plus its argument count, so "tap 3 4" gives "tap 2". A click name
		// must be one word, since "click a b" gives "click 2", matches no case and is refused.
		switch ( w[0] + " " + n.Length ) {
			case "click 1": if ( !EngineHost.click ( rest ) ) { Console.WriteLine ( "no active button " + rest ); } return true;
			case "tap 2": EngineHost.tap ( n[0], n[1] ); return true;
			case "hold 3": EngineHost.hold ( n[0], n[1], n[2] ); return true;
			case "swipe 4": EngineHost.swipe ( n[0], n[1], n[2], n[3] ); return true;
			case "wait 1": EngineHost.run ( n[0] ); return true;
			case "show 0": Console.Write ( EngineHost.show () ); return true;
		}
		// gui passes the whole rest of the line, spaces included, as one button text; a bare gui
		// is refused.
		if ( w[0] == "gui" && rest != "" ) { EngineHost.gui ( rest ); return true; }
		return false;
	}
}

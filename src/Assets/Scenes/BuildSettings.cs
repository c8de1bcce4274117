using System;

// the scenes in build order: the first one opens at start
public class BuildSettings {
	public static readonly Tuple<string, Action>[] scenes = {
		Tuple.Create<string, Action> ( GameScenes.MAINMENU, tr_MainMenu.build ),
		Tuple.Create<string, Action> ( GameScenes.GAMEPLAY_SCREEN, tr_Gameplay.build ),
		Tuple.Create<string, Action> ( "options", options.build ),
		Tuple.Create<string, Action> ( "store", store.build )
	};
}

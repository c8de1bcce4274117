/// <summary>
/// Scene names, used as the first two entries of BuildSettings.scenes.
/// </summary>
public class GameScenes {
	public const string MAINMENU = "tr_MainMenu";
	public const string GAMEPLAY_SCREEN = "tr_Gameplay";
}

public enum SCREENS { GAMEPLAY, PAUSE, EXTRALIFE, GAMEOVER };

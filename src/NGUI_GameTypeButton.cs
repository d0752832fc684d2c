using UnityEngine;


/// <summary>
/// game mode button . sets the difficulty and loads the game, or opens the more games page
/// </summary>

public class NGUI_GameTypeButton : MonoBehaviour {
	public bool isEasyMode;
	public bool isNormalMode;
	public bool isHardMode;
	public bool isMoreGameButton;

	void loadAndroidGames()
	{
		Application.OpenURL("https://play.google.com/store/search?q=pub:dorratec");
	}

	private void loadiOSGames()
	{
		Application.OpenURL("https://itunes.apple.com/us/artist/fan-soldalix/id890347331");
	}
	public void LoadGame()
	{
		// The more-games button only opens the Android store page and never loads a game.
		if(isMoreGameButton)
		{
			loadAndroidGames();
			return;
		}
		// GameType 1, 2, 3 mean easy, normal, hard; with no mode flag set, the previous value
		// stays.
		if(isEasyMode)
		{
			GlobeBoard.GameType = 1;
		}
		
		if (isNormalMode)
		{
			GlobeBoard.GameType = 2;
		}
		
		if (isHardMode)
		{
			GlobeBoard.GameType = 3;
		}
		
		Application.LoadLevel("game");
	}
}

using UnityEngine;

/// <summary>
/// this is for quit game .
/// </summary>
public class Quit : MonoBehaviour {
	public void Clicked()
	{
		quitGame();
		
	}

	void quitGame()
	{
		// In the Unity editor this call does nothing; only builds quit.
		Application.Quit();
	}
}

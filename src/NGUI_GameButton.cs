using UnityEngine;


/// <summary>
/// ngui game button .  menu or game button
/// </summary>
public class NGUI_GameButton : MonoBehaviour {
	public bool isExit;

	public bool isContinue;


	// Use this for initialization
	void Start () {
	
	}

	public void Clicked ()
	{
		if (isExit)
		{
			Application.LoadLevel("MenuScene");

		}

		if (isContinue)
		{
			// Reloading the current scene restarts the level from scratch.
			Application.LoadLevel(Application.loadedLevel);
		}
		
		
	}


}

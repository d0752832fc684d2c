using UnityEngine;

/// <summary>
/// this is for start new game ngui level board .  the first click plays the level board tween
/// </summary>
public class NGUI_StartButton : MonoBehaviour {
	public TweenPosition levelBoard;

	public GameObject LevelItem;
	bool clicked;
	
	void Awake ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Clicked() {
		
		// Only the first click plays the level board; clicked is never reset afterwards.
		if (!clicked)
		{
			
			levelBoard.Play();
			clicked = true;
		}
		
	

	}
}

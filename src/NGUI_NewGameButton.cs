using System;
using UnityEngine;

/// <summary>
/// new game button .  if a hero name is saved , the new game button will disapper.
/// </summary>
public class NGUI_NewGameButton : MonoBehaviour {
	
	
	private bool isInited;

	
	public TweenPosition nameBoard;
	bool clicked;
	
	void Awake ()
	{
		// "n" is the fallback for no saved name, so any stored name hides this button.
		if(!PlayerPrefs.GetString("HeroName","n").Equals("n"))
		{
			//delet the newgame button
			this.gameObject.SetActive(false);
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!isInited)
		{
			isInited = true;
		}
	}

	public void Clicked() {

		

		// Only the first click plays the name board tween.
		if (!clicked)
		{
			clicked = true;
			nameBoard.Play();
			
			
		}
	}
}

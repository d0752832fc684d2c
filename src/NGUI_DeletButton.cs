/*
 * Delete-save dialog button: each set flag acts in turn, opening the panel tween, closing it, or
 * wiping PlayerPrefs and reloading.
 */
using UnityEngine;

/// <summary>
/// buttons for delet saved file
/// </summary>
public class NGUI_DeletButton : MonoBehaviour {
	public bool isYes;
	public bool isNo;
	public bool isButton;
	public TweenPosition delete;
	

	public void Clicked ()
	{
		if (isYes)
		{
			PlayerPrefs.DeleteAll();
			
			delete.PlayReverse();

			// The reverse tween runs for 0.2 seconds before the current scene reloads.
			Invoke("Reload",0.2f);
		}
		
		if (isNo)
		{
			delete.PlayReverse();
		}
		
		if (isButton)
		{
			delete.Play();
		}
		
			
	}

	void Reload ()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}

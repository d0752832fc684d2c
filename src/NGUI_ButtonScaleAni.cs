/*
 * While pressed, enlarges the object 2% in x and y; release restores unit scale.
 */
using UnityEngine;

public class NGUI_ButtonScaleAni : MonoBehaviour {
	
	public void buttonPress()
	{
		transform.localScale = new Vector3(1.02f,1.02f,1.0f);
	
	}
	
	public void buttonRelease()
	{

		transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	
	}
	
	
}

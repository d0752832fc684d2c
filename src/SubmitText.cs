using UnityEngine;


/// <summary>
/// this is for new game button. set the hero name.
/// </summary>
public class SubmitText : MonoBehaviour {
	public UIInput input;
	
	public void MySubmitFunction()
	{
		PlayerPrefs.SetString("HeroName",input.value);
		// Save writes to disk now instead of waiting for a normal quit.
		PlayerPrefs.Save();
		input.value = null;
	}
}

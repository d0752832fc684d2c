/*
 * Clicked hides the name board by reversing its tween, shows the start, level and delete objects,
 * and hides the new-game button. It then schedules forceUpdate after 0.2 s.
 */
using UnityEngine;

public class NGUI_ConfirmButton : MonoBehaviour {

	public TweenPosition nameBoard;

	public GameObject startButton;

	public GameObject levelItem;

	public GameObject newGameButton;

	public GameObject DeleteButton;

	public void Clicked()
	{

		nameBoard.PlayReverse();
				startButton.SetActive(true);
				levelItem.SetActive(true);
				DeleteButton.SetActive(true);
				newGameButton.SetActive(false);
				
				Invoke("forceUpdate",0.2f);
	}

	void forceUpdate()
	{
	}

}

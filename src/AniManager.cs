/*
 * Toggles a level-select menu. The first ClickPlay plays the play and exit tweens forward and
 * shows three difficulty buttons with their own tweens. The next ClickPlay plays all five tweens
 * in reverse and arms a timer, which Update counts until 0.36 s have passed and then deactivates
 * the buttons. Start must cache the button tweens before ClickPlay runs.
 */
using UnityEngine;

public class AniManager : Singleton<AniManager> {

	public TweenPosition PlayTween;

	public TweenPosition ExitTween;

	public GameObject EasyButton;

	public GameObject NormalButton;

	public GameObject HardButton;

	private TweenPosition easyTween;

	private TweenPosition normalTween;

	private TweenPosition hardTween;

	private bool isChooseLevel = false;

	private float hidePadding = 0;

	private bool isHide = false;


	void Start () {
		
		easyTween = EasyButton.GetComponent<TweenPosition>();
		
		normalTween = NormalButton.GetComponent<TweenPosition>();
		
		hardTween = HardButton.GetComponent<TweenPosition>();
		
	}


	void Update () {
		
		if (isHide) {
			
			hidePadding += Time.deltaTime;
			
			if (hidePadding >= 0.36f) {
				
				EasyButton.SetActive(false);
				
				NormalButton.SetActive(false);
				
				HardButton.SetActive(false);
				
				hidePadding = 0;
				
				isHide = false;
				
			}
			
		}
		
	}


	public void ClickPlay(){

		if (!isChooseLevel){

			isChooseLevel = true;

			// Cancels any pending hide, so that a close quickly followed by an open does not
			// switch off the buttons just reactivated.
			isHide = false;

			hidePadding = 0;

			PlayTween.Play();
				
			ExitTween.Play();
				
			EasyButton.SetActive(true);
				
			NormalButton.SetActive(true);
				
			HardButton.SetActive(true);

			easyTween.Play();

			normalTween.Play();
				
			hardTween.Play();
				
		} else {

			isChooseLevel = false;
				
			PlayTween.PlayReverse();
				
			ExitTween.PlayReverse();
				
			easyTween.PlayReverse();
				
			normalTween.PlayReverse();
				
			hardTween.PlayReverse();
				
			isHide = true;
						
		}

	}

}

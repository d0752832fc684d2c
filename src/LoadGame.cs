/*
 * Runs the end-of-round flow. Awake loads saved experience and level and derives winBase from
 * difficulty. When isGameOver becomes 1, Update calls showOverBoard once, and GetExp turns the
 * elapsed time into winExp. After 0.7 s, Update moves experience into the bar 25 points every 0.02
 * s, levelling up whenever the bar fills and saving to PlayerPrefs. Meanwhile the over board
 * tweens in, an interstitial ad shows, and the continue and exit buttons appear.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class LoadGame : Singleton<LoadGame> {

	public int GameType;   //1 easy 2 normal 3 hard

	public string playerTime;

	public UILabel timeLabel;

	public TweenPosition overBoard;

	public int isGameOver = 0;
	
	public UILabel levelLabel;

	public UIProgressBar levelBar;

	private int HeroLevel = 0;

	private int currentLevelExp = 0;

	private bool isShowOvered = false;

	private float timeBase = 0f;

	private int winExp = 0;

	public float timeUsed;

	private int winBase = 60;

	private bool isAddExp = false;

	private float addExpPadding = 0f;

	public UILabel overTimerLabel;

	public Transform  smashEffect;

	private Transform smashInstance;

	private GoogleMobileADScript GoogleADMob;

	public GameObject contineuButton;

	public GameObject ExitButton;

	private int currentExpMax = 100;

	void Awake(){

		currentLevelExp =  PlayerPrefs.GetInt("CurrentExp",1);

		HeroLevel =  PlayerPrefs.GetInt("HeroLevel",1);

		GameType = GlobeBoard.GameType;

		isGameOver = 0;
		
		// For example, normal difficulty at level 3 gives winBase 600; any other GameType keeps
		// 60.
		switch (GameType)
		
		{
			
			case 1: winBase = 100 * HeroLevel;break;
				
			case 2: winBase = 200 * HeroLevel;break;
				
			case 3: winBase = 400 * HeroLevel;break;
		}

	}

	// Use this for initialization
	void Start () {

		// The experience cap grows with the square of the level: level 2 needs 200.
		currentExpMax = HeroLevel * HeroLevel * 50;

		levelLabel.text =  HeroLevel.ToString();

		// Integer division truncates to a whole percent first: 1 exp of 50 gives 2, so the bar
		// shows 0.02.
		levelBar.value = currentLevelExp * 100 / currentExpMax * 0.01f;

		GoogleADMob = GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();

	}
	
	// Update is called once per frame
	void Update () {
		timeLabel.text = playerTime;
		if (isGameOver ==1 && isShowOvered == false){
			isShowOvered = true;
			showOverBoard();
		}

		if (isAddExp){
			addExpPadding += Time.deltaTime;
			
			// Each tick transfers one 25-point step; when addExp reports nothing left, progress is
			// saved and the transfer stops.
			if (addExpPadding >= 0.02f){
				
				if (!addExp()) {
					
					PlayerPrefs.SetInt("CurrentExp",currentLevelExp);
					
					PlayerPrefs.SetInt("HeroLevel",HeroLevel);
					
					PlayerPrefs.Save();
					
					isAddExp = false;
					
				}
				
				addExpPadding = 0;
				
			}
			
		}
	}

	void GetExp()
	{

		// float.Parse throws if playerTime is not numeric.
		timeUsed = float.Parse(playerTime);

		switch (GameType)
		
		{
			
			case 1: if (timeUsed < 30) {timeBase = 1f;} else {timeBase = 0.5f;}; break;
				
			case 2: if (timeUsed < 30) {timeBase = 1f;} else if (timeUsed >= 30 && timeUsed < 60) {timeBase = 0.8f;} else {timeBase = 0.4f;}; break;
			
			// Example: hard, 100 s, level 2 gives timeBase 0.7 and winBase 800, so winExp is 560.
			case 3: if (timeUsed < 50)  {timeBase = 1f;} else if (timeUsed >=50 && timeUsed < 180) {timeBase = 0.7f;} else {timeBase = 0.3f;}; break;
			

		}

		winExp = (int)(timeBase * winBase);

	}

	public void showOverBoard()
	{

		Singleton<SoundManager>.Instance.PlayWinnerSound();

		overTimerLabel.text = "Timer: " + timeLabel.text;

		levelBar.value = currentLevelExp * 100 / currentExpMax * 0.01f;

		GetExp();

		// Delays the experience count-up until after the board starts moving.
		Invoke ("setAddExpON", 0.7f);

		isShowOvered = true;

		Gameover ();

	}

	/// <summary>
	/// Plays the over board, waits 1.5 s before the interstitial, then another 0.5 s before
	/// enabling the buttons.
	/// </summary>
	IEnumerator PrepareAD() {
		overBoard.Play();
		yield return new WaitForSeconds(1.5f);
		GoogleADMob.ShowInterstitial();
		yield return new WaitForSeconds(0.5f);
		contineuButton.SetActive(true);
		ExitButton.SetActive(true);
	}

	public void Gameover()
	{
		StartCoroutine(PrepareAD());
	}

	public bool addExp()
	{

		// The final step can overshoot: with winExp 60 the calls leave 35, 10, then -15, adding 75
		// in all.
		winExp -= 25;
		
		currentLevelExp += 25 ;
		
		if (winExp <= 0) {

			levelBar.value = currentLevelExp * 100 / currentExpMax * 0.01f;
			if (levelBar.value >= 1f ){

				Leveladd();

			}

			return false;
			
		}


		levelBar.value = currentLevelExp * 100 / currentExpMax * 0.01f;

		if (levelBar.value >= 1f ){
			
			Leveladd();
			
		}


		PlayerPrefs.SetInt("CurrentExp",currentLevelExp);
		
		PlayerPrefs.SetInt("HeroLevel",HeroLevel);
		
		PlayerPrefs.Save();


		return true;
		
	}

	/// <summary>
	/// Raises the level, saves it, and restarts the bar at 1 against the new cap, for example 450
	/// at level 3.
	/// </summary>
	public void Leveladd()
	{
		Singleton<SoundManager>.Instance.PlayLevelAddSound();

		HeroLevel++;
		
		GlobeBoard.Hero_Level = HeroLevel;
		
		levelLabel.text = HeroLevel.ToString();
		
		PlayerPrefs.SetInt("HeroLevel",HeroLevel);
		
		PlayerPrefs.Save();

		currentExpMax = HeroLevel * HeroLevel * 50;

		currentLevelExp = 1;
	}

	void setAddExpON()
	{

		isAddExp = true;

	}

	void ShowSmashEffect(Vector3 pos)
	{
		// Takes the effect from the "MemoryPool" pool rather than instantiating it.
		smashInstance = PoolManager.Pools["MemoryPool"].Spawn(smashEffect,pos,Quaternion.identity);
		smashInstance.GetComponent<ParticleSystem>().Play();

	}
}

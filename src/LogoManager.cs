/*
 * Fills two labels, found by name in the scene, with the saved hero level and a rank title. Start
 * must find both labels before Init writes to them.
 */
using UnityEngine;

public class LogoManager : Singleton<LogoManager> {

	private UILabel LevelTitleLabel;

	private UILabel TitleTitleLabel;

	private int HeroLevel = 0;

	void Start () {

		// A new hero is level 1, as in LoadGame.
		HeroLevel = PlayerPrefs.GetInt("HeroLevel",1);

		LevelTitleLabel = GameObject.Find("LevelTitleLabel").GetComponent<UILabel>();
		
	    TitleTitleLabel = GameObject.Find("TitleTitleLabel").GetComponent<UILabel>();

		Init();
	
	}
	
	private void Init()
	{
		LevelTitleLabel.text = "Lv. "+ HeroLevel.ToString();
		
		// Ranges are inclusive at the top: level 5 is "Kindergarten", level 12 is "Student", and
		// anything above 50 is "Super Man".
		if (HeroLevel <= 3) {TitleTitleLabel.text = "Neonate";}
		else if (HeroLevel > 3 && HeroLevel <= 5) {TitleTitleLabel.text = "Kindergarten";}
		else if (HeroLevel > 5 && HeroLevel <= 8) {TitleTitleLabel.text = "Puple";}
		else if (HeroLevel > 8 && HeroLevel <= 15) {TitleTitleLabel.text = "Student";}
		else if (HeroLevel > 15 && HeroLevel <= 30) {TitleTitleLabel.text = "Undergraduate";}
		else if (HeroLevel > 30 && HeroLevel <= 50) {TitleTitleLabel.text = "Ordinary";}
		else  {TitleTitleLabel.text = "Super Man";}
	}

}

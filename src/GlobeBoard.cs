/*
 * Static values shared across scenes; LoadGame reads GameType, and Leveladd writes Hero_Level.
 */
using UnityEngine;

public class GlobeBoard  {
	
	public static string loadSceneName;

	public static string HeroName; 

	public static int GameType = 1; //1 :easy 2 :normal 3 : hard

	public static int Hero_Level = PlayerPrefs.GetInt("HeroLevel",1); //玩家等级

}

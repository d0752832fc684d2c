/*
 * Opens an external store page through Application.OpenURL; getMoreGames calls only the Android
 * variant.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {

	void loadAndroidGames()
	{
		Application.OpenURL("https://play.google.com/store/search?q=pub:examplepublisher");
	}

	void loadiOSGames()
	{
		Application.OpenURL("https://itunes.apple.com/us/artist/example-publisher/id000000000");
	}

	public void getMoreGames()
	{
		loadAndroidGames();
	}
}

using UnityEngine;

/// <summary>
/// plays the level add sound and the winner sound.  
/// </summary>
public class SoundManager : Singleton<SoundManager> {
	public AudioSource LevelAddSource;
	public AudioSource WinnerSource;
	
	public AudioClip leveladdClip;
	public AudioClip winnerClip;

	public void PlayLevelAddSound()
	{
		// Each call restarts the clip, cutting off any sound still playing on that source.
		LevelAddSource.clip = leveladdClip;
		LevelAddSource.Play();

	}

	public void PlayWinnerSound()
	{
		WinnerSource.clip = winnerClip;
		WinnerSource.Play();

	}

}

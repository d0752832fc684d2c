/*
 * Loads the scene named in targetSceneName when ChangeScene is called.
 */
using UnityEngine;

public class ChangeSceneButtonEvent : MonoBehaviour {

	public string targetSceneName;

	void Start () {

	}

	public void ChangeScene()
	{
		Application.LoadLevel(targetSceneName);
	}

}

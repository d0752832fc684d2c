using UnityEngine;


/// <summary>
/// destroys the object after its life time . 
/// </summary>
public class SelfDespawn : MonoBehaviour {
	public float LifeTime;
	float lifePadding;
	public string PoolName;


	// Update is called once per frame
	void Update () {

		lifePadding += Time.deltaTime;
		
		// A LifeTime of zero or less destroys the object on its first Update.
		if (lifePadding >= LifeTime)
		{
			lifePadding = 0;
			Destroy(gameObject);
		}

	}


}

// Small working replacement for the PoolManager asset (not on this machine): pools by name, and Spawn.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName;

		void Awake() { PoolManager.Pools[poolName] = this; }

		// An active clone of the prefab at that position, under the pool.
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			GameObject instance = (GameObject)Instantiate(prefab.gameObject, pos, rot);
			instance.transform.parent = transform;
			instance.SetActive(true);
			return instance.transform;
		}
	}
}

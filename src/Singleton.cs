using UnityEngine;

	/// <summary>
	/// singleton.
	/// </summary>
	public abstract class Singleton<T> : MonoBehaviour where T : Component
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
				    _instance = FindObjectOfType(typeof(T)) as T; 
                    if (_instance == null) 
                    { 
						string name = typeof(T).ToString();
						GameObject go = GameObject.Find(name);
						if(go == null) 
						{
							go = new GameObject();
							go.name = name;
						}
						_instance = go.AddComponent<T>(); 
                    }	
					
				}
				return _instance;
			}
		}

#if !UNITY_EDITOR
		/// <summary>
		/// editor can't  stop playing , so just set it to null in build
		/// </summary>
		public virtual void OnApplicationQuit()
		{
			_instance = null;
		}
#endif

		protected void SetParent(string parentGOName)
		{
			if(parentGOName != null)
			{
				GameObject go = GameObject.Find(parentGOName);
				if(go == null)
				{
					go = new GameObject();
					go.name = parentGOName;
				}
				
				transform.parent = go.transform;
			}
		}
	}

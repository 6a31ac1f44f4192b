/*
 * Gives each MonoBehaviour subclass one lazily found instance: the cached one, else the first
 * active one in the scene, else a component added to a GameObject named after the type.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour 
{
	private static T _instance;
	
	public static T Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = (T)FindObjectOfType(typeof(T));
                
				if( _instance == null )
				{
					string instanceName = typeof(T).ToString();
					GameObject instanceGO = GameObject.Find(instanceName);
					
					if (instanceGO == null)
						instanceGO = new GameObject(instanceName);
					
					_instance = instanceGO.AddComponent<T>();
				}
			}
            
			return _instance;
		}
	}
	
	public virtual void OnApplicationQuit()
	{
		_instance = null; // release reference on exit
	}
	
	protected void SetParent(string parentGOName)
	{
		// A null name leaves the parent unchanged; an existing object with that name is reused
		// rather than duplicated.
		if(parentGOName != null)
		{
			GameObject parent = GameObject.Find(parentGOName);
			
			if(parent == null)
			{
				parent = new GameObject();
				parent.name = parentGOName;
			}
			
			transform.parent = parent.transform;
		}
	}//SetParent
}

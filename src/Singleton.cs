using UnityEngine;

/// <summary>
/// One instance of T: the first to wake is kept and survives scene loads; a later copy destroys
/// its GameObject.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get { return instance; }
	}

	public virtual void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this as T;
		DontDestroyOnLoad(gameObject);
	}
}

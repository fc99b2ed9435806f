using UnityEngine;

/// <summary>
/// Base of the game's scene singletons (AdIntegrate): one live component of type T, reachable as
/// Singleton&lt;T&gt;.instance or T.instance. A subclass may declare its own Awake, which hides this
/// one, so the first read of instance also finds the live component in the loaded scene.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType<T>();
			}
			return _instance;
		}
	}

	protected void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
		}
	}
}

using UnityEngine;

/// <summary>
/// Lazily creates a persistent GameObject hosting T on first access. The check uses Unity's
/// overloaded ==, so a destroyed instance counts as null and is recreated.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				// create gameobject with Singleton + type of T
				GameObject go = new GameObject(string.Format("Singleton<{0}>",typeof(T).ToString()));
				// add Singleton script with T type
				instance = go.AddComponent<T>();
				// put the gameobject on DontDestroyOnLoad so it stays between scene loads
				DontDestroyOnLoad(go);
			}
			
			return instance;
		}
	}
}

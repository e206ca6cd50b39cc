using UnityEngine;

// Scene singleton: the live T in the scene, or a new GameObject named after T that holds one.
public class LMMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T GetInstance()
	{
		T instance = FindObjectOfType<T>();
		if (instance != null)
		{
			return instance;
		}
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}
}

/*
 * Lazy per-type singleton: the first access finds or creates an object named after T, then takes
 * or adds its T component.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject gameObject = GameObject.Find(typeof(T).Name) ?? new GameObject(typeof(T).Name);
				_instance = gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
			}
			return _instance;
		}
	}
}

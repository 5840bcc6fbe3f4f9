/*
 * Base of the game's single-instance scripts: instance is the component of type T in the scene, or
 * a new object holding one when there is none.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_Instance;

	public static T instance
	{
		get
		{
			if (m_Instance == null)
			{
				Object[] found = FindObjectsOfType(typeof(T));
				m_Instance = found.Length > 0 ? (T)found[0] : new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return m_Instance;
		}
	}
}

// Stand-in for the analytics service's plug-in (Flurry and its MonoSingleton): an event is logged,
// not sent.
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour, new()
	{
		/// <summary>Finds the one T, or creates it and keeps it across scene loads.</summary>
		public static T Instance
		{
			get
			{
				T found = FindObjectOfType<T>();
				if (!found)
				{
					found = new GameObject(typeof(T).Name).AddComponent<T>();
					DontDestroyOnLoad(found);
				}
				return found;
			}
		}
	}

	public class Flurry : MonoSingleton<Flurry>
	{
		public void LogEvent (string eventName) { Debug.Log("Flurry event: " + eventName); }
	}
}

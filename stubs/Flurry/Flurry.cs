// Stand-in for the Flurry Analytics SDK for Unity (namespace Analytics): a plain local service, not rebuilt; it logs the events it is given.
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<T>();
					if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return instance;
			}
		}
	}

	public class Flurry : MonoSingleton<Flurry>
	{
		public void LogEvent(string eventName)
		{
			Debug.Log("Flurry event " + eventName);
		}
	}
}

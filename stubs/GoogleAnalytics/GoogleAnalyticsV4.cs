// Stand-in for Google Analytics V4 for Unity: a plain local service, not rebuilt; it logs the events it is given.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public static GoogleAnalyticsV4 instance;
	public bool initialized;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			initialized = true;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("GA event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}

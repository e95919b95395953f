// Stand-in for the Pushwoosh push notifications SDK: a plain local service, not rebuilt; it keeps and logs the badge number.
using UnityEngine;

public class Pushwoosh : MonoBehaviour
{
	static Pushwoosh instance;
	int badgeNumber;

	public static Pushwoosh Instance
	{
		get
		{
			if (instance == null) instance = FindObjectOfType<Pushwoosh>();
			return instance;
		}
	}

	public void SetBadgeNumber(int number)
	{
		badgeNumber = number;
		Debug.Log("Pushwoosh badge " + badgeNumber);
	}
}

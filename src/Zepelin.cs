/*
 * Singleton object that starts hidden, shows one chosen icon when activated, and hides itself
 * again once it is left of x = -26.
 */
using UnityEngine;

public class Zepelin : MonoBehaviour {
	Vector3 startPosition;
	public GameObject[] icons;
	public static Zepelin Instance;
	GameObject currentIcon;
	void Awake()
	{
		Instance = this;
		startPosition = this.transform.position;
		foreach (GameObject g in icons) 
		{
			g.SetActive(false);
		}
		this.gameObject.SetActive (false);
	}

	public void SelectAchivment(int value)
	{
		if (currentIcon) {
			currentIcon.SetActive (false);		
		}
		currentIcon = icons [value];
		currentIcon.SetActive (true);
		this.gameObject.SetActive (true);
	}
	void FixedUpdate()
	{
		// Resets to the position captured in Awake so the next activation starts from the same
		// place.
		if (this.transform.position.x < -26) 
		{
			this.transform.position = startPosition;
			this.gameObject.SetActive (false);
		}
	}
}

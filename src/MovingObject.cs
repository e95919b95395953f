/*
 * Slides the object left at the prefs' level speed every frame, paused or not.
 */
using UnityEngine;

public class MovingObject : MonoBehaviour {

	void Update () {
		transform.position += Vector3.left * GameManager.Instance.prefs.levelSpeed * Time.deltaTime;
	}
}

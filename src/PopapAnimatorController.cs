/*
 * Activates the object and fires the "show" trigger if it has an Animator.
 */
using UnityEngine;

public class PopapAnimatorController : MonoBehaviour {

	public void Show () {
		gameObject.SetActive (true);
		Animator animator = GetComponent<Animator> ();
		if (animator != null)
			animator.SetTrigger ("show");
	}
}

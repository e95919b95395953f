using UnityEngine;

/// <summary>
/// The screen fade: fade 0 is clear, 1 is black; the renderer draws it.
/// </summary>
public class FadePostProsessing : MonoBehaviour {

	public float fade;
	public float duration = 0.5f;
	public bool fadeInDone;
	float target;

	public void FadeIn () {
		target = 1;
	}

	public void FadeOut () {
		target = 0;
		fadeInDone = false;
	}

	void Update () {
		fade = Mathf.MoveTowards (fade, target, Time.deltaTime / duration);
		fadeInDone = target == 1 && fade >= 1;
	}
}

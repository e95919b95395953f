using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Text that counts from one number to another over animationTime seconds.
/// </summary>
public class TextWithScoreAnimation : Text {

	public int startNumber;
	public int endNumber;
	public float animationTime = 0.5f;

	float elapsed = -1;
	int from;
	int to;

	public void NumbersWithAnimation (int from, int to) {
		this.from = from;
		this.to = to;
		startNumber = from;
		endNumber = to;
		text = from.ToString ();
		elapsed = 0;
	}

	void Update () {
		if (elapsed < 0)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < animationTime) {
			text = ((int)Mathf.Lerp (from, to, elapsed / animationTime)).ToString ();
			return;
		}
		// Ends on the exact number, which is then the one shown.
		text = to.ToString ();
		startNumber = endNumber = to;
		elapsed = -1;
	}
}

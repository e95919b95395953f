/*
 * Shows one of its sprites, drawing higher indexes further back, and turns itself off once no
 * camera sees it.
 */
using UnityEngine;

[RequireComponent(typeof(MovingObject))]
[RequireComponent(typeof(SpriteRenderer))]
public class Mountain : MonoBehaviour {

	public Sprite[] sprites;

	public void Regenerate (int index) {
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer> ();
		spriteRenderer.sprite = sprites[index];
		spriteRenderer.sortingOrder = -index;
	}

	void OnBecameInvisible () {
		gameObject.SetActive (false);
	}
}

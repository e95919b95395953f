/*
 * Gives a cloud a random sprite and horizontal flip when it starts, and again each time no camera
 * sees it, then shifts it 26 units right.
 */
using UnityEngine;

[RequireComponent(typeof(MovingObject))]
[RequireComponent(typeof(SpriteRenderer))]
public class Cloud : MonoBehaviour {

    public Sprite[] clouds;
    private SpriteRenderer sRenderer;
	// Use this for initialization
	void Awake () {
        sRenderer = GetComponent<SpriteRenderer>();
	}
	
	void Start () {
        Generate();
	}
    
    void OnBecameInvisible()
    {
        Generate();
        // Subtracting Vector3.left moves along positive x, so a cloud at x = -13 ends up at x =
        // 13.
        transform.position -= Vector3.left * 26;
    }

    private void Generate()
    {
        float y = transform.localScale.y;
        bool flip = true;
        // Integer Random.Range excludes its upper bound, so this yields 0 or 1 evenly.
        if (Random.Range(0, 2) == 1)
        {
            flip = false;
        }

        sRenderer.flipX = flip;

        sRenderer.sprite = clouds[Random.Range(0, clouds.Length)];
    }
}

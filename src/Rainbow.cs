/*
 * Scrolls the rainbow left at levelSpeed times ratio and fires its "Animate" trigger once when it
 * crosses x = 0, with green preventing repeats; it deactivates off-screen and Regenerate reuses
 * it.
 */
using UnityEngine;

public class Rainbow : MonoBehaviour 
{
    public SpriteRenderer spriteRenderer;
    public Animator animator;
    bool green;
    public float ratio;
    
    public float levelSpeed;
	// Use this for initialization
	void Start ()
    {
        levelSpeed = GameManager.Instance.prefs.levelSpeed;
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position += Vector3.left * levelSpeed * ratio * Time.deltaTime;
        if (transform.position.x < 0f && !green) 
        {
            animator.SetTrigger("Animate");
            green = true;
        
        }
	}

    void OnBecameInvisible()
    {
        green = false;
        this.gameObject.SetActive(false);
    
    }

    public void Regenerate(int index) 
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        green = false;
        // The negative index as sorting order makes higher indices draw further back.
        spriteRenderer.sortingOrder = -index;
    }
}

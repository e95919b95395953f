/*
 * After its first collision, trash waits one second and then triggers its hide animation.
 * Animation events then play its sound and destroy the object.
 */
using UnityEngine;
using System.Collections;

public class Trash : MonoBehaviour {

	public string type;
	private bool collided;

	public AudioSource aSource;
    public Animator trashAnimator;



    // Use this for initialization
    void Start () {
	}
	
	void OnCollisionEnter2D (Collision2D coll) {
		if (!collided) {
            Debug.Log("COLLISION");
			// The flag keeps later bounces from starting another fade.
			collided = true;
			StartCoroutine(fadeOut());
		}

	}

	IEnumerator fadeOut(){
        yield return new WaitForSeconds(1);
        trashAnimator.SetTrigger("hide");
    }

    public void OnAnimationStart(int value)
    {
        aSource.Play();
    }

    public void OnAnimationEnd(int value)
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other){

	
	}
}

/*
 * A grounded drop that scrolls left at the level speed and deactivates off-screen so ShitManager
 * can hand it out again.
 */
using UnityEngine;

public class ShitGrounded : MonoBehaviour 
{


	// Use this for initialization
	void Start () 
	{
        levelSpeed = GameManager.Instance.prefs.levelSpeed;
        if (GetComponent<Animator>() != null)
        {
            // Picks variant 0, 1 or 2 and flips a coin for the mirror; Start runs once per object,
            // so a reused instance keeps its first look.
            GetComponent<Animator>().SetInteger("ShitRandomID", Random.Range(0, 3));
            int isRightOrLeft = 1;
            if (Random.Range(0, 2) == 0)
            {
                isRightOrLeft = -1;
            }

            float scale = 1f;

            transform.localScale = new Vector3(scale * isRightOrLeft, scale, scale);
        }

    }
    float levelSpeed;
	// Update is called once per frame
	void Update ()
    {
        transform.localPosition -= Vector3.right * Time.deltaTime * levelSpeed;
	}

    public void OnBecameInvisible() 
    {
        gameObject.SetActive(false);
    
    
    }
}

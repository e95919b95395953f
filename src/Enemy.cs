/*
 * An enemy that enables its collider and wakes its body only while on screen. On a trigger entry
 * it plays its "Shit" reaction and voice once per enable, and reports a score. ExecuteInEditMode
 * makes these callbacks run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Enemy : MonoBehaviour {

    public int enemyId;
    public string enemyName;
    public bool done;
    public bool randomScale;
    Animator animator;
    EnemyVoices voices;
    public Collider2D coll2D;
    public Rigidbody2D rig2D;

    void OnBecameVisible()
    {
        if (coll2D != null)
        {
            coll2D.enabled = true;
            // rig2D is used whenever coll2D is set, so both references are expected to be assigned
            // together.
            rig2D.WakeUp();
        }
    }


    void OnBecameInvisible()
    {
        if (coll2D != null)
        {
            coll2D.enabled = false;
            rig2D.Sleep();
        }
    }
    	
    // Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        voices = GetComponent<EnemyVoices>();
	}

    void OnEnable()
    {
        // Re-enabling the object lets the reaction play again.
        done = false;
    }

    public void Shit()
    {
        if (!done)
        {
            if (animator)
                animator.SetTrigger("Shit");

            done = true;
            if (voices)
                voices.PlaySound();
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // The reaction is guarded by done, but the score below is added on every trigger entry.
        Shit();
        int score = 1;
        if (GameManager.doubleScores)
        {
            score *= 2;
        }
        if (GameManager.temporaryDoubleScore)
        {
            // Each active flag doubles the score: one flag gives 2, both give 4.
            score *= 2;
        }

        GameManager.ChangeScore(score, this.gameObject);
    }
}

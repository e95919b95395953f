/*
 * Fires the Animator's Blink trigger, either directly or with a fifty-fifty chance through
 * RandomBlink.
 */
using UnityEngine;

public class BirdAye : MonoBehaviour {

    public Animator animator;

    public void RandomBlink(int value)
    {
        if (Random.Range(0, 2) == 1)
        {
            Blink();
        }
    }

    public void Blink()
    {
        animator.SetTrigger("Blink");
    }
}

using UnityEngine;
using System.Collections;

// Gives this script access to the sprite renderer component attached to the coin game object
// This is handy because we immediately gain access to the sprite renderer's properties and allows us to change values per coin when needed
[RequireComponent(typeof(SpriteRenderer))]
// Note that in order for this to work, the coin game object in the scene must have the sprite renderer attached already!

// Gives this script access to the sound playing component (AudioSource) so we can make the coin sound when it's collected
[RequireComponent(typeof(AudioSource))]
// Note that in order for this to work, the coin game object in the scene must have an AudioSource component attached!

public class Coin : MonoBehaviour
{
    // Reference an Audio Source which is a component used for playing sounds in Unity
    // This must be done to satisfy the 'needs' of the [RequireComponent(typeof(AudioSource))] tag above
    private AudioSource coinAudio;

    // Reference the sprite renderer so we can set values based on that component and it can be accessed from other scripts
    private SpriteRenderer spriteRenderer;

    public GameObject doubleText;
    public Collider2D coll2D;
    public Rigidbody2D rig2D;

    /// <summary>
    /// Collider and body are restored only while the coin is on screen.
    /// </summary>
    private void OnBecameVisible()
    {
        coll2D.enabled = true;
        rig2D.WakeUp();
    }

    /// <summary>
    /// Off screen the coin cannot be collected and its body sleeps.
    /// </summary>
    private void OnBecameInvisible()
    {
        coll2D.enabled = false;
        rig2D.Sleep();
    }

    void Start()
    {
        // Set the local coinAudio variable reference to the AudioSource component attached on the Coin game object
        coinAudio = GetComponent<AudioSource>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // No pickups while paused.
        if (GameManager.paused)
            return;

        // Check to see if the other collider is tagged as the Player (so other things cannot trigger the coin and gain points)
        if (other.gameObject.tag == "Player" && spriteRenderer.enabled)
        {
            // A disabled sprite renderer marks the coin as already collected until diactivate
            // restores it.
            coinAudio.Play();
            // Double coins credit 2 and spawn a floating text copy at the coin.
            if (GameManager.doubleCoins)
            {
                GameManager.ChangeCoins(2);
                Instantiate(doubleText, this.transform.position, Quaternion.identity);
            }
            else
                GameManager.ChangeCoins(1);
            // Disable the coin's sprite renderer so it cannot be collected again
            spriteRenderer.enabled = false;

            // Hiding is deferred until the sound ends, because deactivating the object would cut
            // the sound off.
            StartCoroutine(diactivate());

            // The Player-tagged object must carry a Player component, or this throws.
            PlayerPropertys _props = other.gameObject.GetComponent<Player>().playerPropertys;

            if (_props.doubleCoins) {
                // Toggling the object off and on restarts it at the coin's spot.
                doubleText.transform.position = this.transform.position;
                doubleText.SetActive(false);
                doubleText.SetActive(true);
            }
        }
    }

    private System.Collections.IEnumerator diactivate()
    {
        while (coinAudio.isPlaying)
        {
            yield return null;
        }


        // Restored here so the coin can be collected again when its parent is reactivated.
        spriteRenderer.enabled = true;
        // The coin must have a parent; the whole parent is hidden, not only this coin.
        this.transform.parent.gameObject.SetActive(false);
    }
}

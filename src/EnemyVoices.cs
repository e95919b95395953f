/*
 * Plays a random clip from voices. The list needs at least one clip, or indexing fails.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class EnemyVoices : MonoBehaviour {

    public AudioClip[] voices;
    AudioSource aSource;
    public void PlaySound()
    {
        aSource.clip = voices[Random.Range(0, voices.Length)];
        aSource.Play();
    }

    // Use this for initialization
	void Awake () {
        // Caching the source in Awake lets PlaySound work when another object's Start calls it.
        aSource = this.gameObject.GetComponent<AudioSource>();
	}
	
}

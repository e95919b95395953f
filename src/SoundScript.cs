/*
 * Plays the assigned music clip on this object's AudioSource at start, and PlayMusic restarts it
 * from the beginning.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {

    public AudioClip music;
    AudioSource audioSource;

	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
        PlayMusic();
	}
	

    public void PlayMusic()
    {
        audioSource.Stop();
        audioSource.clip = music;
        audioSource.Play();    
    }

}

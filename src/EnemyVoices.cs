using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class EnemyVoices : MonoBehaviour {

    public AudioClip[] voices;
    AudioSource aSource;
    /// <summary>
    /// An empty clip list makes the index lookup throw.
    /// </summary>
    public void PlaySound()
    {
        var num = Random.Range(0, voices.Length);
        var voice = voices[num];
        aSource.clip = voice;
        aSource.Play();
    }

    // Use this for initialization
	void Awake () {
        aSource = this.gameObject.GetComponent<AudioSource>();
	}
	
}

/*
 * Scores trash entering this trigger: a matching type emits one particle, plays aSource and adds
 * ScoreAmount, while a mismatch plays bSource. Trash is destroyed unless this bin's type is
 * ground.
 */
using UnityEngine;

public class Bin : MonoBehaviour {

	public string type;
	public ParticleSystem particles;
	public AudioSource aSource;
	public AudioSource bSource;
    public int ScoreAmount = 10;

	// Use this for initialization
	void Start () {
       // Scaled by the stored streak, which defaults to 1, so 10 at streak 3 gives 30.
       ScoreAmount *= DalyChalangePlanner.chalangeCount;
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		Trash tRash = other.GetComponent<Trash> ();
		if (tRash) {
			if (tRash.type == type) {
				if(particles){
					particles.Emit(1);
				}
				if(aSource){
					aSource.Play();
				}
                GameManager.ChangeScore(ScoreAmount);
				Debug.Log ("YES");
			} else{
				Debug.Log ("NO");
				bSource.Play();
			}
			if(type != "ground")
			Destroy(tRash.gameObject);
		}
	}
}

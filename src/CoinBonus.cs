using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class CoinBonus : MonoBehaviour {

	public GameObject parent;
	public float lifeTime = 1f;
	public float riseSpeed = 1f;
	float age;

	void OnEnable () {
		age = 0;
		GetComponent<Text> ().text = "";
	}

	public void SetScore (int score) {
		// A new score keeps the bonus up for another full life.
		age = 0;
		GetComponent<Text> ().text = "+" + score;
	}

	void Update () {
		transform.position += Vector3.up * riseSpeed * Time.deltaTime;
		age += Time.deltaTime;
		if (age >= lifeTime)
			gameObject.SetActive (false);
	}
}

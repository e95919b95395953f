/*
 * Fans a fixed set of coin objects out from the spawner. Spawn restarts the sequence, activating
 * one coin every spawnTime and easing each from the centre toward a point on an ellipse along
 * coinStartAnim. Reset puts every coin back at the centre and hides it.
 */
using UnityEngine;
using System.Collections;

public class CoinSpawner : MonoBehaviour
{
    public float radius;
    public float ratio;
    public AnimationCurve coinStartAnim;
    public GameObject[] coins;
    private int index;
    public float spawnTime = 0.05f;
    public float spawnAnimTime = 0.05f;

    void Start ()
    {
	
	}

    public void Reset() {
        foreach (GameObject coin in coins)
        {
            coin.transform.localPosition = Vector3.zero;
            coin.SetActive(false);
        }
    }

    public void Spawn() {
        StopAllCoroutines();
        // Integer division floors already; 5 coins give -2, so angles run -60, -30, 0, 30, 60.
        index = -(int)Mathf.Floor(coins.Length / 2);
        StartCoroutine(StartCoins());
    }

    private System.Collections.IEnumerator StartCoins() {
         foreach (GameObject coin in coins)
        {
            coin.SetActive(true);
            // The started coroutine reads index before its first yield, so this coin gets the
            // value from before the increment.
            StartCoroutine(AnimateCoins(coin));
            index++;
            yield return new WaitForSeconds(spawnTime);
        }
    }

    private System.Collections.IEnumerator AnimateCoins(GameObject coin)
    {
        float angle = 30 * index;
        // Angle 0 points straight up; ratio scales only x, which stretches the circle into an
        // ellipse.
        Vector3 possition = new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad) * radius * ratio, Mathf.Cos(angle * Mathf.Deg2Rad) * radius);
        float t = 0.0f;
        while (t <= 1.0f) {
            coin.transform.localPosition = possition * coinStartAnim.Evaluate(t);
            yield return null;
            // Steps are per frame, so 0.05 takes about 21 frames, not a fixed time.
            t+=spawnAnimTime;
        }
    }
	
	void Update ()
    {
	}
}

/*
 * Activates one randomly chosen enemy from a list at a time, hiding the previous one and
 * optionally giving the new one a random size and a mirror.
 */
using UnityEngine;
using System.Collections.Generic;
public class EnemyManager : MonoBehaviour {

    public GameObject currentEnemy;
    public List<GameObject> enemys = new List<GameObject>();
    public GameManager.LevelBlockStyle currentStyle;

	// Use this for initialization
	void Start () {
	
	}


    public void GetRandomEnemy()
    {
        if (enemys.Count == 0)
            return;

        if (currentEnemy != null)
            currentEnemy.SetActive(false);

        // The same enemy can be picked again, and it is then simply reactivated.
        int randon = UnityEngine.Random.Range(0, enemys.Count);
        var enemy = enemys[randon].GetComponent<Enemy>();
        currentEnemy = enemy.gameObject;
        enemy.gameObject.SetActive(true);

        if (enemy.randomScale)
        {
            int flip = 1;
            if (Random.Range(0, 2) == 0)
                flip = -1;
            float randomScale = Random.Range(0.9f, 1.8f);
            // Example: a scale of 1.2 with a mirror gives (−1.2, 1.2, 1.2). Only x carries the
            // flip.
            enemy.transform.localScale = new Vector3(randomScale * flip, randomScale, randomScale);
        }
    }
}

/*
 * Each time the object is enabled, it waits three seconds, then hides itself and shows tapControl.
 */
using UnityEngine;
using System.Collections;

public class Counter : MonoBehaviour
{
    public GameObject tapControl;

    void Start ()
    {
	
	}

    void OnEnable()
    {
        // Deactivating the object stops this coroutine, so hiding it early cancels the switch.
        StartCoroutine(disableCounter());
    }

    private System.Collections.IEnumerator disableCounter()
    {
        yield return new WaitForSeconds(3);
        this.gameObject.SetActive(false);
        tapControl.SetActive(true);
    }

    void Update ()
    {
	
	}
}

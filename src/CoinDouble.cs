/*
 * Destroys its parent object when an animation event calls OnAnimationComplite.
 */
using UnityEngine;

public class CoinDouble : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    private void OnAnimationComplite(int value) {
        Destroy(this.transform.parent.gameObject);
    }
}

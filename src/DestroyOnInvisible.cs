using UnityEngine;

public class DestroyOnInvisible : MonoBehaviour {

    public GameObject obj;
    // Use this for initialization
    void Start () {
	}

    /// <summary>
    /// Destroys the linked object, not necessarily this one, once it leaves every camera.
    /// </summary>
    void OnBecameInvisible()
    {
        Destroy(obj);
    }
}

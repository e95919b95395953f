/*
 * Keeps the first instance alive across scene loads and destroys any later copy's whole GameObject
 * in Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

    public static DontDestroy Instance;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }else
        {
            Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    void Start () {
	
	}
}

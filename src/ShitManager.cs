/*
 * Keeps two object pools: each getter returns the first inactive object in its list, or
 * instantiates one from the prefab and appends it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShitManager : MonoBehaviour {
	public static ShitManager Instance;
	public GameObject shitPrefab;
    public GameObject graundedShitPrefab;
	[SerializeField]
	List<GameObject> shits = new List<GameObject>();
    [SerializeField]
    List<GameObject> graundedShits = new List<GameObject>();
	public GameObject shit{
		get{
			for (int i = 0; i < shits.Count; i++)
			{
                GameObject tmp = shits[i];
				// Returned objects stay inactive, so the caller must activate one before asking
				// again or it gets the same object back.
				if (!tmp.activeSelf)
					return tmp;
			}
			shits.Add(Instantiate(shitPrefab));
			return shits[shits.Count - 1];
		}
	}    
    public GameObject graundedShit{
		get{
			for (int i = 0; i < graundedShits.Count; i++)
			{
                GameObject tmp = graundedShits[i];
				if (!tmp.activeSelf)
					return tmp;
			}
			graundedShits.Add(Instantiate(graundedShitPrefab));
			return graundedShits[graundedShits.Count - 1];
		}
	}
	// Use this for initialization
	void Start () 
	{
		Instance = this;
	}
}

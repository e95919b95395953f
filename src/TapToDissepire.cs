using UnityEngine;

public class TapToDissepire : MonoBehaviour {

	private CanvesBehavior cBehavior;

	// Use this for initialization
	void Start () {
		cBehavior = GetComponent<CanvesBehavior> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Start must have run first, because that is where cBehavior is cached.
	/// </summary>
	public void Disepire(){
		cBehavior.Hide ();
	}
}

using UnityEngine;

public class LeaveGenerator : MonoBehaviour {

    public GameObject leave = null;
    public int count = 10;
    public float radios = 2;
    public Vector2 offset = Vector2.zero;

    void Start () {
		
	}

    
	public void Generate ()
	{
		for (int i = 0; i < count; i++)
		{
			// Each call adds count new leaves under this object without removing earlier ones, so
			// repeated calls accumulate children.
			GameObject mLeave = Instantiate(leave) as GameObject;
			mLeave.transform.SetParent(transform);
			Vector3 mMin = new Vector3(transform.position.x + offset.x * transform.lossyScale.x, transform.position.y + offset.y * transform.lossyScale.y); 
			// The bounds mix world position and lossyScale into a localPosition, and the x spread
			// uses localScale.y; y always starts at 0, so leaves fall between 0 and the top edge.
			mLeave.transform.localPosition = new Vector3(Random.Range(mMin.x - radios * transform.localScale.y, mMin.x + radios * transform.localScale.y), Random.Range(0f, mMin.y + radios * transform.localScale.y));
			mLeave = null;
		}
	}	

	
}

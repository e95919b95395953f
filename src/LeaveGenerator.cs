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
			GameObject mLeave = Instantiate(leave);
			mLeave.transform.SetParent(transform);
			// The bounds are local to this object, which scales them: x within radios of offset, y
			// from this object up to radios above offset.
			mLeave.transform.localPosition = new Vector3(Random.Range(offset.x - radios, offset.x + radios), Random.Range(0f, offset.y + radios));
		}
	}	

	
}

using UnityEngine;

/// <summary>
/// Static tuning values shared across scenes; nothing here reads or writes them.
/// </summary>
public class DebugPlayer : MonoBehaviour {

    public static float velocityY = 20;
    public static float linearDrug = 6;
    public static float secondaryVelocity = 20;
    public static float secondaryVelocityRatio = 0.12f;
    public static float secondaryDrag = 12;
    public static float secondaryDelay = 0.1f;
    public static bool showObstacles = true;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}

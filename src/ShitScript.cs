/*
 * A dropped object that moves horizontally, shaped by animCurve, until it touches any trigger; on
 * Ground or ObstacleShitable it first places a grounded copy, then it deactivates.
 */
using UnityEngine;

public class ShitScript : MonoBehaviour {

    public AnimationCurve animCurve;
    

	float levelSpeed;
	ShitManager sManager;
    public float rate = 1;
    public float animationSpeed = 1;
    float curveProgress = 0;

    void OnEnable() 
    {
        // Reset on each activation so a pooled object replays the curve from its start.
        curveProgress = 0;
    }

    void Awake()
	{
		levelSpeed = GameManager.Instance.prefs.levelSpeed;
		sManager = ShitManager.Instance;

	}





    void FixedUpdate () {
        curveProgress += Time.deltaTime * animationSpeed;
        transform.localPosition -= Vector3.right * Time.deltaTime * levelSpeed * rate * animCurve.Evaluate(curveProgress);
	}

    void OnTriggerEnter2D(Collider2D other){
        
		if (other.gameObject.tag == "Ground") {
			var tmp = sManager.graundedShit;
            tmp.SetActive(true);
            tmp.transform.position = new Vector2(transform.position.x, other.transform.position.y);
		}else if (other.gameObject.tag == "ObstacleShitable")
		{
            // Top edge of the obstacle's collider: y 2, offset.y 0.5 and height 3 give 2 + 0.5 +
            // 1.5 = 4.
            float obstacleY = other.transform.position.y + other.offset.y + other.bounds.size.y / 2f;
            var tmp = sManager.graundedShit;
            tmp.SetActive(true);
            tmp.transform.position = new Vector2(transform.position.x, obstacleY);

		}
		
        gameObject.SetActive(false);


	}

    public void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}

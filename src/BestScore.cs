using UnityEngine;

[RequireComponent(typeof(MovingObject))]
public class BestScore : MonoBehaviour {

    private MovingObject mObject;
    public static BestScore Instance;

    public GameObject sprite;
	// Use this for initialization
    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        GameManager.OnChangeScore += UpdateScore;
    }

    void OnDisable()
    {
        GameManager.OnChangeScore -= UpdateScore;
    }

    private void UpdateScore(int s, GameObject obj=null)
    {
        // The marker appears only once the score beats the best, and only when the best is above
        // 15.
        if (GameManager.score > GameManager.bestScore && GameManager.bestScore > 15)
        {
            Activate();
        }
    }


	void Start () {
        // Store the reference/access to the MovingObject which is attached to a Game Object in the inspector
        mObject = GetComponent<MovingObject>();
        sprite.SetActive(false);

        // Movement stays off until Activate.
        mObject.enabled = false;
	}
	
    private void Activate()
    {
        // Unsubscribing makes Activate run only once per enable.
        GameManager.OnChangeScore -= UpdateScore;
        sprite.SetActive(true);
        mObject.enabled = true;
    }
}

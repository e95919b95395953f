using UnityEngine;

public class ScoreManager : MonoBehaviour {

    public CoinBonus[] coins;
    int score;
    public float UpOffese = 1f;
    void OnEnable() 
    {
        GameManager.OnChangeScore += UpdateScore;
    }
    void OnDisable()
    {
        GameManager.OnChangeScore -= UpdateScore;
    
    }


	// Use this for initialization
	void Awake () 
    {
        // Coins start hidden so every one is free to be used.
        for (int i = 0; i < coins.Length; i++)
        {
            coins[i].gameObject.SetActive(false);   
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    /// <summary>
    /// Coins are checked in array order. An active coin for obj, wherever it stands, adds s to the
    /// running score. Otherwise the first inactive coin is placed UpOffese above obj and the score
    /// restarts at s.
    /// obj must be non-null when a new coin is placed. If every coin is busy with other objects,
    /// nothing happens.
    /// </summary>
    public void UpdateScore(int s, GameObject obj = null) 
    {
        for (int i = 0; i < coins.Length; i++)
        {
            CoinBonus coin = coins[i];
            if (coin.gameObject.activeSelf && coin.parent == obj)
            {
                score += s;
                coin.SetScore(score);
                break;           
            }else if(coin.gameObject.activeSelf == false && !System.Array.Exists(coins, c => c.gameObject.activeSelf && c.parent == obj))
            {
                score = s;
                coin.gameObject.SetActive(true);
                coin.transform.position = obj.transform.position + Vector3.up * UpOffese;
                coin.parent = obj;
                // A fresh coin shows a number only when its score exceeds 1.
                if (score > 1)
                {
                    coin.SetScore(score);  
                }
                break;
            }
        }
    }


}

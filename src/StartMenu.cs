/*
 * Shows the total coin count when enabled, and animates the number from startNumber to the total
 * only when the total is larger.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartMenu : MonoBehaviour 
{
    public TextWithScoreAnimation coinField;
    public void AnimateStartCoinField()
    {
        if (coinField.startNumber < GameSettings.totalCoins)
            coinField.NumbersWithAnimation(coinField.startNumber, GameSettings.totalCoins);
    }
    
    void OnEnable()
    {
        coinField.text = GameSettings.totalCoins.ToString();
    }


}

/*
 * Ends a round. On Awake it takes the score and coin fields from ControllerScript, raises the ad
 * counters, schedules an interstitial check and shows either the daily challenge button or the
 * earn-coins video button. On each enable it updates the high score and then animates or sets the
 * two fields. A rewarded video adds coins and replays the coin animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Parse;
using System;

public class EndMenu : MonoBehaviour
{
	public TextWithScoreAnimation scoreField;
	public TextWithScoreAnimation coinField;
	public GameObject dalyChalangeButton;
	public GameObject earnFreeBugsButton;
	public bool animateScoreField;
	public bool animateCoinField;

	public int rewardVideoAmmount=10;

	public static EndMenu Instance;

	//opadky objektu
	void OnDisable (){
	}

	//zapnutie objektu
	void OnEnable ()
	{
		ControllerScript.Instance.UpdateHighScore ();

		// The reward is never below the round score: with 10 and a score of 25 it becomes 25,
		// while a score of 7 keeps 10.
		if (rewardVideoAmmount < GameManager.score) {
			rewardVideoAmmount = GameManager.score;
		}
			

		//checkne ci sa ma spustit animacia
		if(animateScoreField){
			scoreField.NumbersWithAnimation (scoreField.startNumber, scoreField.endNumber);
			// Clearing the flag means later enables show the final number unless the flag is set
			// again.
			animateScoreField = false;
		}else{
			scoreField.text = scoreField.endNumber.ToString();
		}
		if(animateCoinField){
			Invoke ("AnimateCoins", 0.2f);
			animateCoinField = false;
		}else{
			coinField.text = coinField.endNumber.ToString();
		}

		Debug.Log ("ENDMENU ENABLED");
	}

	public void WatchVideo ()
	{
		// Removed first, so a second tap before the ad shows does not pay twice.
		AdsMediator.OnAdFinishedShowing -= OnAdFinished;
		AdsMediator.OnAdFinishedShowing += OnAdFinished;
		AdsMediator.Instance.ShowRewarded ();
	}

	void OnAdFinished (bool reward)
	{
		// Unsubscribing here stops a later ad finishing from paying this menu again. The end-scene
		// counter resets whether or not a reward was earned.
		AdsMediator.OnAdFinishedShowing -= OnAdFinished;
		earnFreeBugsButton.SetActive (false);
		AdsMediator.Instance.rewardedEndSceneCount = 0;
		if (reward) {
			GameSettings.totalCoins += rewardVideoAmmount;
			coinField.NumbersWithAnimation (coinField.startNumber, GameSettings.totalCoins);
		}
	}

	void Awake ()
	{
		Instance = this;

		scoreField = ControllerScript.Instance.currentScoreField;
		coinField = ControllerScript.Instance.endCoinsField;

		//pripocitat count pre odohrate kolo
		AdsMediator.Instance.interstitialCount++;
		AdsMediator.Instance.rewardedSecondLifeCount++;
		AdsMediator.Instance.rewardedEndSceneCount++;

		//ukaze interstitial ads
		Invoke ("ShowInterstitial", 0.2f);

		//aktivivuj chalangeButton
		if (DalyChalangePlanner.chalangeTime != DateTime.Now.Date) {
			dalyChalangeButton.SetActive (true);
		} else {
			dalyChalangeButton.SetActive (false);
			// The earn button is considered only once today's challenge is done.
			if (!GameSettings.noAdes && AdsMediator.Instance.RewardedIsLoaded () && ParseConfiguration.Instance.rewardedVideoForEndScene && AdsMediator.Instance.rewardedEndSceneCount >= ParseConfiguration.Instance.rewardedVideoForEndSceneFrequensy) {
				earnFreeBugsButton.SetActive (true);
			}
		}
	}

	void ShowInterstitial ()
	{
		// With a frequency of 3, every third round shows an ad, since Awake adds one per round and
		// this resets the count to 0.
		if (!GameManager.noAds && ParseConfiguration.Instance.gameOverInterstitialAds && AdsMediator.Instance.interstitialCount >= ParseConfiguration.Instance.gameOverInterstitialFrequensy) {
			AdsMediator.Instance.ShowInterstitial ();
			AdsMediator.Instance.interstitialCount = 0;
		}
	}

	void AnimateCoins(){
		Debug.Log ("CoinStartNumber " + coinField.startNumber);
		coinField.NumbersWithAnimation (coinField.startNumber, coinField.endNumber);
	}
}

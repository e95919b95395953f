using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The Gameplay scene's controller: starts the round, follows the score and decides what the
/// bird's death leads to.
/// </summary>
public class ControllerScript : MonoBehaviour {

	public static ControllerScript Instance;

	public FadePostProsessing fadePostEffect;
	public GameObject startMenu;
	public GameObject InGameMenu;
	public Text inGameScoreField;
	public GameObject counter;
	public GameObject rewarderAdsMenu;
	public GameObject highScoreShare;
	public GameObject endMenu;
	public GameObject overlay;
	public TextWithScoreAnimation currentScoreField;
	public TextWithScoreAnimation endCoinsField;

	bool continued;

	void Awake () {
		Instance = this;
	}

	void OnEnable () {
		GameManager.OnChangeScore += UpdateScore;
		GameManager.OnPlayerDead += PlayerDead;
	}

	void OnDisable () {
		GameManager.OnChangeScore -= UpdateScore;
		GameManager.OnPlayerDead -= PlayerDead;
	}

	void Start () {
		GameManager.score = 0;
		GameManager.coins = 0;
		GameManager.videoHasWatched = false;
		// The daily challenge turns the achievements off; a round counts the hits again.
		SocialGaming.Instance.enabled = true;
		inGameScoreField.text = "0";
		fadePostEffect.FadeOut ();

		// The first round of a launch (or home) waits on the start menu; a restart plays at once.
		if (GameManager.firsRun) {
			startMenu.SetActive (true);
			InGameMenu.SetActive (false);
			GameManager.paused = true;
		} else
			Play ();
	}

	public void Play () {
		if (continued) {
			BirdSelect.Instance.currentBird.resetPlayer ();
			continued = false;
		}
		startMenu.SetActive (false);
		InGameMenu.SetActive (true);
		GameManager.paused = false;
	}

	void UpdateScore (int s, GameObject obj = null) {
		inGameScoreField.text = GameManager.score.ToString ();
	}

	void PlayerDead () {
		GameManager.paused = true;
		InGameMenu.SetActive (false);

		if (GameManager.contunueWithScore) {
			// The second life continues as a rewarded continue does; selecting the bird again clears the flag.
			continued = true;
			rewarderAdsMenu.SetActive (false);
			endMenu.SetActive (false);
			InGameMenu.SetActive (true);
			counter.SetActive (true);
			BirdSelect.Instance.SelectCurrentBird (false);
		} else if (!GameManager.noAds && !GameManager.videoHasWatched && AdsMediator.Instance.RewardedIsLoaded ()) {
			continued = true;
			rewarderAdsMenu.SetActive (true);
		} else if (GameManager.score > GameSettings.bestScore) {
			highScoreShare.SetActive (true);
		} else {
			endMenu.SetActive (true);
		}
	}

	/// <summary>
	/// Saves a beaten best score and moves the round's coins into the total; the end fields get the
	/// numbers EndMenu counts through. A second call in a round moves no coins twice.
	/// </summary>
	public void UpdateHighScore () {
		if (GameManager.score > GameSettings.bestScore) {
			GameSettings.bestScore = GameManager.score;
			GameManager.bestScore = GameManager.score;
		}
		currentScoreField.startNumber = 0;
		currentScoreField.endNumber = GameManager.score;

		endCoinsField.startNumber = GameSettings.totalCoins;
		GameSettings.totalCoins += GameManager.coins;
		GameManager.coins = 0;
		endCoinsField.endNumber = GameSettings.totalCoins;
	}

	public void ResetLevel (bool startMenu) {
		GameManager.firsRun = startMenu;
		GameManager.paused = true;
		Time.timeScale = 1;
		StartCoroutine (loadLevelAsync ("Gameplay"));
	}

	public void DalyChalange () {
		StartCoroutine (loadLevelAsync ("DalyChalange"));
	}

	IEnumerator loadLevelAsync (string level) {
		fadePostEffect.FadeIn ();
		while (!fadePostEffect.fadeInDone) {
			yield return null;
		}
		SceneManager.LoadScene (level);
	}
}

/*
 * Runs the daily challenge round. Each ShootTrash call counts a shot, and the last one shows the
 * end screen with the score counting up. That screen may offer a rewarded ad to double the score,
 * and the round records today as played for DalyChalangePlanner. While enabled,
 * GameManager.OnChangeScore keeps the score label current. Leaving goes through ResetLevel, which
 * adds the score to totalCoins and reloads Gameplay after the fade-in.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DalyChalangeController : MonoBehaviour {

	public FadePostProsessing fadePostEffect;

	public Text scoreField;

    public CanvesBehavior tutorialBehavior;

    public CanvesBehavior andgameBehavior;

    public TextWithScoreAnimation andGameScore;

    public GameObject player;

    public GameObject doubleScores;

    public Animator treshFadeAnimator;

    public Animator sunFadeAnimator;


    /// <summary>
    /// Assigned in Awake, so it holds the most recently awakened controller.
    /// </summary>
    public static DalyChalangeController Instance;

	public int numberOfShoot;

	public int totalShoots = 5;

	public void ShootTrash(){

		numberOfShoot++;

		// Equality rather than a greater-or-equal test, so the end screen runs once: with
		// totalShoots 5 it fires on the fifth call and not after.
		if (numberOfShoot == totalShoots) {

            andgameBehavior.Show();
            andGameScore.startNumber = 0;
            andGameScore.endNumber = GameManager.score;
            andGameScore.NumbersWithAnimation(andGameScore.startNumber, andGameScore.endNumber);

            scoreField.transform.parent.gameObject.SetActive(false);

            // The doubling button appears only when ads are on, a rewarded ad is loaded and the
            // remote configuration allows it.
            if (!GameManager.noAds)
                if (AdsMediator.Instance.RewardedIsLoaded())
                    if (ParseConfiguration.Instance.rewardedVideoToDoubleDalyCoins)
                        doubleScores.SetActive(true);

            treshFadeAnimator.SetTrigger("hide");
            sunFadeAnimator.SetTrigger("hide");

            // Stores the date without the time so DalyChalangePlanner can compare it with today's
            // date.
            DalyChalangePlanner.chalangeTime = System.DateTime.Now.Date;
            DalyChalangePlanner.hasPlayd = true;
        }
	}

    public void WatchVideo()
    {
        // Removed first and again in OnAdFinished, so a second tap before the ad shows does not
        // stack handlers.
        AdsMediator.OnAdFinishedShowing -= OnAdFinished;
        AdsMediator.OnAdFinishedShowing += OnAdFinished;
        AdsMediator.Instance.ShowRewarded();
    }

    void OnAdFinished(bool reward)
    {
        AdsMediator.OnAdFinishedShowing -= OnAdFinished;

        // The score is doubled before ResetLevel, so the doubled value is what gets added to
        // totalCoins. Only a rewarded finish is logged as watched.
        if (reward)
        {
            Facebook.Unity.FB.LogAppEvent("Double Daly Chalange Score Rewarded Ad Watched");
            GoogleAnalyticsV4.instance.LogEvent("Ads", "Double Daly Chalange Score Rewarded Ad Watched", null, 0);
            Analytics.Flurry.Instance.LogEvent("Double Daly Chalange Score Rewarded Ad Watched");
            GameManager.score = GameManager.score * 2;
        }

        ResetLevel(true);
    }


    public void ResetLevel( bool startMenu){

		// firsRun takes startMenu, and OnAdFinished passes true.
		GameManager.firsRun = startMenu;
		
		GameManager.paused = true;
		Time.timeScale = 1;
		
		GameSettings.totalCoins += GameManager.score;//We add the points of the games to the GLOBAL counter thats stored oj Game Settings and loaded to the singleton GameSettings
		StartCoroutine(loadLevelAsync ("Gameplay"));
	}

	IEnumerator loadLevelAsync (string level){


		fadePostEffect.FadeIn();
		while (!fadePostEffect.fadeInDone) {
			yield return null;
		}
		SceneManager.LoadScene(level);
	}

	void OnEnable(){
		GameManager.OnChangeScore += UpdateScore;
	}

	void OnDisable(){
		GameManager.OnChangeScore -= UpdateScore;
	}

	void Awake () {
		Instance = this;
		fadePostEffect.FadeOut ();
	}

	void Start () {
        // Each round starts from zero, so the end screen and totalCoins get only this round's
        // score.
        GameManager.score = 0;
        SocialGaming.Instance.enabled = false;
		scoreField.text = GameManager.score.ToString ();

        // On the first daily run the player stays inactive behind the tutorial until
        // ActivatePlayer is called.
        if (!GameSettings.dalyFirstRun)
        {
            tutorialBehavior.Show();
            GameSettings.dalyFirstRun = true;
        }
        else
            ActivatePlayer();

	}

    public void ActivatePlayer()
    {
        player.SetActive(true);
    }

	/// <summary>
	/// Ignores its arguments and reads GameManager.score directly.
	/// </summary>
	void UpdateScore(int s, GameObject obj=null){
		scoreField.text = GameManager.score.ToString ();
	}


}

using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using Analytics;

public class VideoToContinue : MonoBehaviour {

    public GameObject endScene;
    public Image progressImage;
    public float duration;
    public bool countDownCanceld;

    public void CancelCountdoun(bool value){
        countDownCanceld = value;
    }

    public void WatchVideo()
    {
        // Subscribe before showing so the finish callback cannot be missed; removed first and
        // again in OnAdFinished, so a second tap before the ad shows still handles one result.
        AdsMediator.OnAdFinishedShowing -= OnAdFinished;
        AdsMediator.OnAdFinishedShowing += OnAdFinished;
        AdsMediator.Instance.ShowRewarded();
    }

    private void OnAdFinished(bool reward)
    {
        AdsMediator.OnAdFinishedShowing -= OnAdFinished;
        AdsMediator.Instance.rewardedSecondLifeCount = 0;
        // Only a rewarded finish is logged as watched and resumes play with the counter; otherwise
        // the end menu returns.
        if (reward)
        {
            FB.LogAppEvent("Watch to Continue Rewarded Ad Watched");
            GoogleAnalyticsV4.instance.LogEvent("Ads", "Watch to Continue Rewarded Ad Watched", null, 0);
            Flurry.Instance.LogEvent("Watch to Continue Rewarded Ad Watched");
            ControllerScript.Instance.rewarderAdsMenu.SetActive(false);
            ControllerScript.Instance.endMenu.SetActive(false);
            ControllerScript.Instance.InGameMenu.SetActive(true);
            ControllerScript.Instance.counter.SetActive(true);
            GameManager.videoHasWatched = true;
            BirdSelect.Instance.SelectCurrentBird(false);
        }
        else {
            ControllerScript.Instance.rewarderAdsMenu.SetActive(false);
            ControllerScript.Instance.endMenu.SetActive(true);
        }
    }

	// Use this for initialization
	void Start () {
        progressImage.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // A cancelled countdown freezes the bar where it is rather than resetting it.
        if (countDownCanceld)
        {
            return;
        }
        // Fills over duration seconds, e.g. duration 5 adds 0.2 per second.
        progressImage.fillAmount += Time.deltaTime / duration;
        if (progressImage.fillAmount >= 1)
        {
            this.gameObject.SetActive(false);
            endScene.SetActive(true);
        }
	}
}

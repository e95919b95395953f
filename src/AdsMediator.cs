using UnityEngine;

/// <summary>
/// Kept across scenes. Shows the interstitial and rewarded ads through AdColony and counts the
/// rounds since each kind was last shown (EndMenu and VideoToContinue use the counts).
/// </summary>
public class AdsMediator : MonoBehaviour {

	public static AdsMediator Instance;

	public delegate void AdFinishedEvent(bool reward);
	/// <summary>
	/// Raised once per ShowRewarded with whether the reward was granted.
	/// </summary>
	public static event AdFinishedEvent OnAdFinishedShowing;

	public string adColonyAppID;
	public string interstitialZone;
	public string rewardedZone;

	public int interstitialCount;
	public int rewardedSecondLifeCount;
	public int rewardedEndSceneCount;

	bool rewardedShowing;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
			AdColony.Configure("1.0", adColonyAppID, interstitialZone, rewardedZone);
		}else
		{
			Destroy(this.gameObject);
		}
	}

	void OnEnable()
	{
		AdColony.OnV4VCResult += V4VCResult;
	}

	void OnDisable()
	{
		AdColony.OnV4VCResult -= V4VCResult;
	}

	public bool RewardedIsLoaded()
	{
		return AdColony.IsV4VCAvailable(rewardedZone);
	}

	public void ShowRewarded()
	{
		rewardedShowing = true;
		// No ad to show is a finish without reward, so the caller's screen moves on.
		if (!AdColony.ShowV4VC(false, rewardedZone))
		{
			AdFinished(false);
		}
	}

	public void ShowInterstitial()
	{
		if (AdColony.IsVideoAvailable(interstitialZone))
		{
			AdColony.ShowVideoAd(interstitialZone);
		}
	}

	void V4VCResult(bool success, string currencyName, int amount)
	{
		// Only a result for this mediator's own request is passed on.
		if (rewardedShowing)
		{
			AdFinished(success);
		}
	}

	void AdFinished(bool reward)
	{
		rewardedShowing = false;
		if (OnAdFinishedShowing != null)
		{
			OnAdFinishedShowing(reward);
		}
	}
}

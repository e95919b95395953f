/*
 * Configures AdColony on start with the app ID and zone list, offers plain and rewarded video
 * display, and appends each AdColony callback to a debug text field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AdColonyInitializer : MonoBehaviour {

	public Text debugField;

	public string adColonyAppID;
	public string[] zoneIds;
	public UnityEvent OnEvent;

	/// <summary>
	/// Handlers are attached on enable and removed on disable, so a disabled object gets no
	/// callbacks.
	/// </summary>
	void OnEnable() {
		AdColony.OnVideoStarted += VideoStarted;
		AdColony.OnVideoFinished += VideoFinished;
		AdColony.OnVideoFinishedWithInfo += VideoFinishedWithInfo;
		AdColony.OnV4VCResult += V4VCResult;
		AdColony.OnAdAvailabilityChange += AdAvailabilityChange;
	}
	void OnDisable() {
		AdColony.OnVideoStarted -= VideoStarted;
		AdColony.OnVideoFinished -= VideoFinished;
		AdColony.OnVideoFinishedWithInfo -= VideoFinishedWithInfo;
		AdColony.OnV4VCResult -= V4VCResult;
		AdColony.OnAdAvailabilityChange -= AdAvailabilityChange;
	}
	void VideoStarted ()                        { debugField.text += "Video Started \n"; }
	void VideoFinished (bool ad_shown)          { debugField.text += "Video Shown with result: "+ (ad_shown ? "true" : "false") + "\n"; }
	void VideoFinishedWithInfo (AdColonyAd info){ debugField.text += "Vudeo Finished With Info shown: "+ (info.shown ? "true" : "false") + "\n"; }
	void V4VCResult (bool success, string currencyName, int amount)
	{
		if (success) debugField.text += "Reward Resived \n";
		else debugField.text += "Reward Failed \n";

	}
	void AdAvailabilityChange (bool available, string zoneId) {debugField.text += "Ad Availability Changed:" + (available ? "true" : "false") + "for zone" + zoneId + "\n";}


    void Start() {
        Configure();
    }

    /// <summary>
    /// Can be called again from outside to reconfigure with the current field values.
    /// </summary>
    public void Configure() {
		AdColony.Configure("1.0", adColonyAppID, zoneIds);
	}

	/// <summary>
	/// Plain video uses zone 0; zoneIds must hold at least one entry or indexing throws.
	/// </summary>
	public void ShowVideo() {
		if (AdColony.IsVideoAvailable (zoneIds [0]))
			AdColony.ShowVideoAd (zoneIds [0]);
		else
			debugField.text = "Video is not Available";
	}

	/// <summary>
	/// Rewarded video uses zone 1, so zoneIds needs at least two entries; when unavailable, the
	/// message replaces the debug text instead of appending.
	/// </summary>
	public void ShowRewarded() {
		if (AdColony.IsV4VCAvailable (zoneIds [1]))
			AdColony.ShowV4VC (false, zoneIds [1]);
		else
			debugField.text = "Reward is not Available";
	}

	void Update() {
	}

}

/*
 * Rewards the player for sharing a high score. While the panel is enabled it listens for an
 * Everyplay upload starting, the Everyplay view closing and a Facebook brag finishing, and
 * OnDisable removes the same handlers. A started upload or a finished brag adds the run's score to
 * the coins and logs the share. Closing the view or finishing the brag swaps this panel for the
 * end menu.
 */
using Facebook.Unity;
using Parse;
using UnityEngine;
using UnityEngine.UI;

public class HighScoreShare : MonoBehaviour
{

    public Text highScoreField;

    //Everyplay.UploadDidStartDelegate
    void UploadDidStartDelegate(int videoId)
    {
        // The handler detaches itself right away, so further uploads during the same enable grant
        // no extra coins. Enabling the panel again subscribes it again.
        Everyplay.UploadDidStart -= UploadDidStartDelegate;
        GameManager.coins += GameManager.score;
        FB.LogAppEvent("Facebook Shared High Score");
        GoogleAnalyticsV4.instance.LogEvent("SocialEvents", "Facebook Shared High Score", null, 0);
        Analytics.Flurry.Instance.LogEvent("Facebook Shared High Score");
    }

    //Everyplay.WasClosedDelegate
    void WasClosedDelegate()
    {
        ControllerScript.Instance.highScoreShare.SetActive(false);
        ControllerScript.Instance.endMenu.SetActive(true);
    }

    void OnEnable()
    {
        Everyplay.UploadDidStart += UploadDidStartDelegate;
        Everyplay.WasClosed += WasClosedDelegate;
        SocialFacebook.onBragComplited += BragComplited;
        // With a score of 12 the field shows "and get" on one line and "12 Bugs" on the next.
        highScoreField.text = "and get\n" + GameManager.score + " Bugs";
    }

    void OnDisable()
    {
        Everyplay.UploadDidStart -= UploadDidStartDelegate;
        Everyplay.WasClosed -= WasClosedDelegate;
        SocialFacebook.onBragComplited -= BragComplited;
    }

    void BragComplited()
    {
        GameManager.coins += GameManager.score;
        ControllerScript.Instance.highScoreShare.SetActive(false);
        ControllerScript.Instance.endMenu.SetActive(true);
        FB.LogAppEvent("Facebook Shared High Score");
        GoogleAnalyticsV4.instance.LogEvent("SocialEvents", "Facebook Shared High Score", null, 0);
        Analytics.Flurry.Instance.LogEvent("Facebook Shared High Score");
    }
    

    void Start()
    {

    }
}

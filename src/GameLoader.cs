/*
 * Startup sequence that brings up services one at a time. For each service it activates an object,
 * then waits frame by frame until that service reports ready, moving the progress slider from 5 to
 * 35. It then chooses the FullScreen scene if an intro video URL arrived and has not been watched,
 * otherwise Gameplay. It loads that scene in the background and activates it only after the screen
 * fade finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLoader : MonoBehaviour {

    public FadePostProsessing fadePostEffect;
    public Slider slider;
    public Text debugText;
    int tryCount;
    string levelName;

    public GameObject GoogleAnalytics;
    public GameObject AdsNetwork;
    public GameObject ParseObject;
    public GameObject FlurryObject;

    void AddDebugText(string text)
    {
        if (debugText)
        {
            // Without a text field, messages go to the console instead.
            debugText.text += text + "\n";
        }else
        {
            Debug.Log(text);  
        }
    }

    IEnumerator Start()
    {
        yield return null;
        slider.value = 5;
        yield return null;
        SocialGaming.Instance.init();
        // This waits with no limit, so the loader stalls here until Facebook reports initialized.
        // The later waits behave the same way.
        while (!Facebook.Unity.FB.IsInitialized)
        {
            yield return null;
        }
        AddDebugText("Facebook Initialized");

        GoogleAnalytics.SetActive(true);
        slider.value = 10;
        yield return null;
        while (!GoogleAnalyticsV4.instance.initialized)
        {
            yield return null;
        }
        AddDebugText("Google Analytics Done Loaded");
        AdsNetwork.SetActive(true);
        slider.value = 20;

        yield return null;
        while (!AdsMediator.Instance.isActiveAndEnabled)
        {
            yield return null;
        }
        AddDebugText("Ads Mediator Done Loaded");
        ParseObject.SetActive(true);

        yield return null;
        slider.value = 25;
        while (!ParseConfiguration.Instance.isInitalized)
        {
            yield return null;
        }
        AddDebugText("Parse Loaded");
        yield return null;
        slider.value = 30;
        AddDebugText("In App Loaded");
        FlurryObject.SetActive(true);
        yield return null;
        slider.value = 35;

        while (!Analytics.MonoSingleton<Analytics.Flurry>.Instance.isActiveAndEnabled)
        {
            yield return null;
        }
        AddDebugText("Flury Done Loaded");
        // The URL gets up to three one-second retries, so an empty URL costs about 3 s before
        // falling back to Gameplay.
        while (ParseConfiguration.Instance.introVideoURL.Length == 0 && tryCount < 3)
        {
            tryCount++;
            yield return new WaitForSeconds(1);
        }

        AddDebugText("Video URL " + ParseConfiguration.Instance.introVideoURL);
        if (ParseConfiguration.Instance.introVideoURL.Length > 0 &&  !GameSettings.videoWatched)
        {        
            levelName = "FullScreen";
            // The video is marked watched before the scene loads, so a later run through this
            // check chooses Gameplay.
            GameSettings.videoWatched = true;
        }else
        {
            levelName = "Gameplay";
        }
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        // With activation held back, Unity stops progress at 0.9, so the loop waits for 0.8
        // instead of isDone.
        operation.allowSceneActivation = false;
        while (operation.progress < 0.8)
        {
            // This maps load progress onto the rest of the bar: a progress of 0.5 gives 35 + 32.5
            // = 67.5.
            slider.value = 35 + 65 * operation.progress;
            // Yielding a bool just waits one frame.
            yield return operation.isDone;
        }
        slider.value = 95;
        fadePostEffect.FadeIn();
        while(!fadePostEffect.fadeInDone)
        {
            yield return null;
        }
        // The scene is activated only after the fade-in completes, so the switch happens behind
        // the fade.
        operation.allowSceneActivation = true;
    }
}

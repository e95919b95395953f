/*
 * A Facebook singleton: Awake keeps the first instance across scene loads, destroys later copies
 * and starts the SDK. brag shares a link, logging in first with the email permission when needed,
 * and reuses the score it captured after the login callback. An overlay is shown while sharing;
 * the share callback hides it and raises the static onBragComplited event.
 */
using System;
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;



public class SocialFacebook : MonoBehaviour 
{
    public static SocialFacebook Instance;
    public delegate void SocialFacebookDelegate();
    public static SocialFacebookDelegate onBragComplited;
    int score;
    public bool doneAutentication;
    /// <summary>
    /// Raises onBragComplited only when a handler is attached.
    /// </summary>
    public static void BragComplited() {
        if (onBragComplited != null) {
            onBragComplited();
        }

    }

    void Awake()
    {
        
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            init();
        } else {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        
        
    }

    #region FB.Init() example
    public void init()
    {
        // The first call runs FB.Init with SetInit as its completion callback; if the SDK is
        // already initialized, the app activation is logged at once.
        if (!FB.IsInitialized)
        {
            FB.Init(
                SetInit,
                OnHideUnity,
                null);
        }
        else
        {
            FB.ActivateApp();
            FB.LogAppEvent(Facebook.Unity.AppEventName.ActivatedApp);
        }
    }
    #endregion

    public void brag()
    {
        // Kept in a field so OAuthCollback, which receives no score, can share the same value.
        score = GameManager.score;
        if (FB.IsLoggedIn)
        {
            ShareWithFriends(score);
        }
        else
        {
            var perms = new List<string>();
            perms.Add("email");
            FB.LogInWithReadPermissions(perms, OAuthCollback);   
        }
    }

    void OAuthCollback(ILoginResult result)
    {
        if (FB.IsInitialized)
        {
            if (FB.IsLoggedIn)
            {
                Debug.Log("FB Login worked");
                ShareWithFriends(score);
            }
            else
            {
                Debug.Log("FB Login fail");                
            }
        }
    }

    public void ShareWithFriends(int s)
    {
        ControllerScript.Instance.overlay.SetActive(true);
        if (FB.IsInitialized)
        {
            FB.ShareLink(
                new Uri("http://itunes.apple.com/app/idYOUR_APP_ID"),
                string.Empty,
                string.Empty,
                new Uri("http://studio.example/game/Feed.png"),
                callback: LogCallback);
        }
    }
    void LogCallback(IShareResult result)
    {
        ControllerScript.Instance.overlay.SetActive(false);
        BragComplited();
    }
    #region Contexts

    void initComplited()
    {
        Debug.Log("init Complited");
    }
    private void SetInit()
    {
        Debug.Log(FB.IsInitialized);
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            FB.LogAppEvent(AppEventName.ActivatedApp);

            if (FB.IsLoggedIn)
            {
                Debug.Log("Already logged in");
            }
        }
    }
    #endregion


    private void OnHideUnity(bool isGameShown)
    {
        // Time scale is 0 while the SDK hides the game and 1 when it returns, pausing anything
        // driven by scaled time.
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
   


}

/*
 * Turns a Button into a Facebook login toggle: a click logs out or requests the email read
 * permission, and chackStatus sets the label to "Connect" or "Disconnect" to match FB.IsLoggedIn.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Facebook.Unity;

[RequireComponent(typeof(Button))]
public class FacebookLoginButton : MonoBehaviour {
    Button button;
    public Text textField;
	void Start ()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
        // The label is re-synced here, again when the renderer becomes visible, and after each
        // login attempt returns.
        chackStatus();

    }

    void OnClick()
    {
        if (FB.IsLoggedIn) {
            Debug.Log("Log out");
            FB.LogOut();
            textField.text = "Connect";
            
        } else {
            Debug.Log("Log in");
            var perms = new List<string>();
            perms.Add("email");
            FB.LogInWithReadPermissions(perms, OAuthCollback);
            
        }
    
    
    }

    void OnBecameVisible()
    {
        chackStatus();
    }
    void OAuthCollback(IResult result) {
        chackStatus();
    }

    void chackStatus()
    {
        if (!FB.IsLoggedIn)
        {
            textField.text = "Connect";

        }
        else
        {
            textField.text = "Disconnect";
        }
    }
}

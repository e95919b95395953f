using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine;

public class Feedback : MonoBehaviour
{

    public string appID;
    public string androidAppID;
    public string email;
    public string subject;

    public void SendEmail()
    {
        Debug.Log(MyEscapeURL("mailto:" + email + "?subject=" + subject));
        Application.OpenURL(MyEscapeURL("mailto:" + email + "?subject=" + subject));

    }

    //otvori link na ratovanie appky v google play
    public void rateApp()
    {
        Application.OpenURL("market://details?id=" + androidAppID);      
        // The app is marked as rated as soon as the store page opens, whether or not the user
        // rates it.
        GameSettings.isRated = true;
    }

    public void goToPrivatePolicy()
    {
        Application.OpenURL("http://studio.example/support");
    }

    // escapne medzery v poli pre link odosielania emailov
    string MyEscapeURL(string url)
    {
        // Only spaces are escaped, so other reserved characters in the subject pass through
        // unchanged.
        return url.Replace(" ", "%20");
    }
}

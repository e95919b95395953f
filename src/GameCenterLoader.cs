/*
 * Starts crash reporting, waits three seconds and then each frame until SocialGaming is active,
 * and then loads the AssetsLoader scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.CrashLog;


public class GameCenterLoader : MonoBehaviour {

    int tryCount;
    string levelName;
	// Use this for initialization
	
    IEnumerator Start()

    {
        CrashReporting.Init( "YOUR_CRASH_REPORTING_PROJECT_ID", string.Empty, string.Empty );
        yield return new WaitForSeconds(3);
        while (!SocialGaming.Instance.isActiveAndEnabled)
        {
            yield return null;
        }
        Debug.Log("Social Gaming Initialized");
        SceneManager.LoadScene("AssetsLoader");
    }
}

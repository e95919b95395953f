/*
 * Persistent singleton that holds game-wide state in statics: score, coins, purchase flags and run
 * counts. It also raises static events for score changes, player death, pause and resume. Volumes
 * are stored in GameSettings and pushed to the "Volume" parameter of two audio mixers. Awake
 * copies the saved flags from GameSettings, and Start reapplies the stored volumes once the mixers
 * are ready and counts the run. Pausing time and raising pause events are separate: pauseGame and
 * resumeGame change timeScale and music, while the paused property only fires events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using Analytics;


public class GameManager : MonoBehaviour 
{


    public static bool firsRun;
	public enum LevelBlockStyle
	{
		Forest,
		Ochean
	}
    public AudioMixer SFXMixer;
    public AudioMixer MusicMixer;
    public GamePrefs prefs;
    static bool _paused = false;

    IEnumerator Start()
    {
        yield return null;
        // Assigning each property to itself pushes the stored GameSettings volume into the mixer.
        // This runs after one frame's delay.
        musicVolume = musicVolume;
        sfxVolume = sfxVolume;
        GameSettings.numberOfRuns ++;
        numberOfRuns = GameSettings.numberOfRuns;
    }


    /// <summary>
    /// Indica el estado de pausa del juego
    /// </summary>
    public static bool paused {
        get { return _paused; }
        // Only the flag changes and an event fires. Time scale is handled by pauseGame and
        // resumeGame.
        set {
            _paused = value;
            if (value)
            {
                if (OnGamePaused != null)
                    OnGamePaused();
            }
            else
            {
                if (OnGameResumed != null)
                    OnGameResumed();
            }
        }
    }

    public void pauseGame()
    {
        Time.timeScale = 0;
        // Music is pulled down to −50 on the mixer parameter while paused. resumeGame restores the
        // stored volume rather than the level set before the pause.
        MusicMixer.SetFloat("Volume", -50);

    }

    public void resumeGame()
    {
        Time.timeScale = 1;
        MusicMixer.SetFloat("Volume", musicVolume);
    }

    /// <summary>
    /// Musica volua
    public float musicVolume {
        get { return GameSettings.MusicVolume; }
        set {
            GameSettings.MusicVolume = value;
            MusicMixer.SetFloat("Volume", value);
        }
    }

    /// <summary>
    /// Efecto Sonido volumen
    /// </summary>
    public float sfxVolume {
        get { return GameSettings.SFXVolume; }
        set { 
            GameSettings.SFXVolume = value;
            SFXMixer.SetFloat("Volume", value);
        }
    }
    public delegate void ScoreEvent(int score, GameObject obj = null);
	public static event ScoreEvent OnChangeScore;

    public delegate void GameEvent();
    public static event GameEvent OnPlayerDead;
    public static event GameEvent OnGamePaused;
    public static event GameEvent OnGameResumed;


    //Score
    public static int score;
    public static int coins;
    public static int bestScore;
    public static bool doubleScores = false;
    public static bool temporaryDoubleScore = false;
    public static bool infiniteEnergy;
    public static bool temporaryInfiniteEnergy;
    public static bool doubleCoins;

    public static bool noAds;

    //For review
    public static bool contunueWithScore;
    public static int numberOfRuns;
    public static bool videoHasWatched;

    // Whether going to the background stopped a running game; time stopped by the pause menu
    // stays stopped when the app comes back.
    bool pausedInBackground;

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            pausedInBackground = Time.timeScale != 0;
            pauseGame();
        }else
        {
            // Pushwoosh's badge is cleared on every return, whether or not the game was resumed.
            if (pausedInBackground)
                resumeGame();
            Pushwoosh.Instance.SetBadgeNumber(0);
        }
    }

    public static void ChangeScore(int s, GameObject obj = null)
	{
		// With no subscriber, the score is not added at all.
		if (OnChangeScore != null) 
		{
            score += s;
            OnChangeScore(s,obj);
		}
	}

    public static void ChangeCoins(int s, GameObject obj = null)
    {
        // The object argument is ignored, and no event is raised for coins.
        coins += s;
    }


    public static void PlayerDeadEvent()
	{
		if (OnPlayerDead != null)
			OnPlayerDead();
	}

    public static GameManager Instance;
    void Awake ()
	{
        if (Instance == null)
        {
			Instance = this;
            prefs.RefreashPropertys();
            firsRun = true;
            // Going through the property fires OnGamePaused if anything has already subscribed.
            paused = true;
            GameSettings.firstRun = true;
			DontDestroyOnLoad (gameObject);
		}
		else
			Destroy (gameObject);

        // These lines run even in a duplicate that is being destroyed, so each new scene's copy
        // reloads the flags from GameSettings.
        doubleScores = GameSettings.doubleScore;
        infiniteEnergy = GameSettings.infiniteEnergy;

        noAds = GameSettings.noAdes;
        bestScore = GameSettings.bestScore;
	}
}

/*
 * Keeps the game's persistent counters, flags and volumes in Unity's PlayerPrefs, with each static
 * property reading or writing its own key directly and no cached copy. Every read therefore sees
 * the latest write from anywhere in the game, and Reset wipes all of them at once.
 */
using UnityEngine;

[System.Serializable]
public static class GameSettings
{
    /// <summary>
    /// Integer counters read 0 when their key has never been written, because GetInt is called
    /// without a default, so a fresh install starts with zero runs, score and coins.
    /// </summary>
    public static int numberOfRuns { get { return PlayerPrefs.GetInt("numberOfRuns"); } set { PlayerPrefs.SetInt("numberOfRuns", value); } }
    public static int bestScore { get { return PlayerPrefs.GetInt("bestScore"); } set { PlayerPrefs.SetInt("bestScore", value); } }
    public static int showRatingCount { get { return PlayerPrefs.GetInt("showRatingCount"); } set { PlayerPrefs.SetInt("showRatingCount", value); } }
    public static int currentBird { get { return PlayerPrefs.GetInt("currentBird"); } set { PlayerPrefs.SetInt ("currentBird", value); } }
    public static int totalCoins { get { return PlayerPrefs.GetInt("totalCoins"); } set { PlayerPrefs.SetInt("totalCoins", value); } }
    public static int totalScore { get { return PlayerPrefs.GetInt("totalScore"); } set { PlayerPrefs.SetInt ("totalScore", value); } }

    /// <summary>
    /// Flags are stored as 1 or 0. Only a stored 1 reads as true, so a missing key or any other
    /// stored number reads false.
    /// </summary>
    public static bool isRated { get { return PlayerPrefs.GetInt("isRated") == 1 ? true : false; } set { PlayerPrefs.SetInt("isRated", (value) ? 1 : 0); } }
    public static bool socialGame { get { return PlayerPrefs.GetInt("socialGame") == 1 ? true : false; } set { PlayerPrefs.SetInt("socialGame", (value) ? 1 : 0); } }

    /// <summary>
    /// The HasKey check makes a volume that was never saved read as 0.
    /// </summary>
    public static float SFXVolume { get { return (PlayerPrefs.HasKey("sfxVolume")) ? PlayerPrefs.GetFloat("sfxVolume") : 0; } set { PlayerPrefs.SetFloat("sfxVolume", value); } }
    public static float MusicVolume { get { return (PlayerPrefs.HasKey("musicVolume")) ? PlayerPrefs.GetFloat("musicVolume") : 0; } set { PlayerPrefs.SetFloat("musicVolume", value); } }
    public static bool dalyFirstRun { get { return PlayerPrefs.GetInt("dalyFirstRun") == 1 ? true : false; } set { PlayerPrefs.SetInt("dalyFirstRun", (value) ? 1 : 0); } }
    public static bool firstRun { get { return PlayerPrefs.GetInt("firstRun") == 1 ? true : false; } set { PlayerPrefs.SetInt("firstRun", (value) ? 1 : 0); } }
    public static bool videoWatched { get { return PlayerPrefs.GetInt("videoWatched") == 1 ? true : false; } set { PlayerPrefs.SetInt("videoWatched", (value) ? 1 : 0); } }
    public static bool infiniteEnergy { get { return PlayerPrefs.GetInt("infiniteEnergy") == 1 ? true : false; } set { PlayerPrefs.SetInt("infiniteEnergy", (value) ? 1 : 0); } }
    public static bool noAdes { get { return PlayerPrefs.GetInt("noAdes") == 1 ? true : false; } set { PlayerPrefs.SetInt("noAdes", (value) ? 1 : 0); } }
    public static bool doubleScore { get { return PlayerPrefs.GetInt("doubleScore") == 1 ? true : false; } set { PlayerPrefs.SetInt("doubleScore", (value) ? 1 : 0); } }
    /// <summary>
    /// DeleteAll removes every PlayerPrefs key the app has stored, not only the ones listed here.
    /// Afterwards all the properties above read 0 or false.
    /// </summary>
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
    }
}

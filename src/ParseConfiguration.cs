using UnityEngine;
using System.Collections;
using System.Threading.Tasks;
using Parse;

/// <summary>
/// Kept across scenes. Holds the remote config values; each key the Parse config holds replaces
/// the default of the field of the same name.
/// </summary>
public class ParseConfiguration : MonoBehaviour {

	public static ParseConfiguration Instance;

	public string introVideoURL = "";
	public bool rewardedVideoToDoubleDalyCoins;
	public bool rewardedVideoForEndScene;
	public int rewardedVideoForEndSceneFrequensy;
	public bool gameOverInterstitialAds;
	public int gameOverInterstitialFrequensy;
	/// <summary>
	/// True once the fetch has ended, whether or not it succeeded.
	/// </summary>
	public bool isInitalized;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}else
		{
			Destroy(this.gameObject);
		}
	}

	IEnumerator Start()
	{
		Task<ParseConfig> fetch = ParseConfig.GetAsync();
		while (!fetch.IsCompleted)
		{
			yield return null;
		}
		if (fetch.Status == TaskStatus.RanToCompletion)
		{
			ParseConfig config = fetch.Result;
			Copy(config, "introVideoURL", ref introVideoURL);
			Copy(config, "rewardedVideoToDoubleDalyCoins", ref rewardedVideoToDoubleDalyCoins);
			Copy(config, "rewardedVideoForEndScene", ref rewardedVideoForEndScene);
			Copy(config, "rewardedVideoForEndSceneFrequensy", ref rewardedVideoForEndSceneFrequensy);
			Copy(config, "gameOverInterstitialAds", ref gameOverInterstitialAds);
			Copy(config, "gameOverInterstitialFrequensy", ref gameOverInterstitialFrequensy);
		}else
		{
			Debug.Log("Parse config fetch failed: " + fetch.Exception.GetBaseException().Message);
		}
		isInitalized = true;
	}

	static void Copy<T>(ParseConfig config, string key, ref T field)
	{
		T value;
		if (config.TryGetValue(key, out value))
		{
			field = value;
		}
	}
}

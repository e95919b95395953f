using UnityEngine;

/// <summary>
/// Made in the first scene and kept across scenes. Signs the player in and counts the hits on
/// each enemy type towards that enemy's achievement steps; the progress is kept in PlayerPrefs.
/// </summary>
public class SocialGaming : MonoBehaviour {

	public static SocialGaming Instance;
	/// <summary>
	/// One entry per enemy type, indexed by Enemy.enemyId.
	/// </summary>
	public SocialEnemyProps[] enemyProgress;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
			Load();
		}else
		{
			Destroy(this.gameObject);
		}
	}

	void OnEnable()
	{
		GameManager.OnChangeScore += ScoreChanged;
	}

	void OnDisable()
	{
		GameManager.OnChangeScore -= ScoreChanged;
	}

	public void init()
	{
		Social.localUser.Authenticate(Authenticated);
		SocialFacebook.Instance.init();
	}

	void Authenticated(bool success)
	{
		Debug.Log("Social Authenticated " + success);
	}

	/// <summary>
	/// A score that comes from an enemy counts as one hit on that enemy type, whatever its size.
	/// </summary>
	void ScoreChanged(int s, GameObject obj)
	{
		Enemy enemy = obj ? obj.GetComponent<Enemy>() : null;
		if (enemy == null)
		{
			return;
		}
		enemyProgress[enemy.enemyId].value++;
		UpdateProgress(enemy.enemyId);
		Save();
	}

	/// <summary>
	/// The hits count towards every step, so a later step starts with the hits made before it.
	/// </summary>
	void UpdateProgress(int enemId)
	{
		SocialEnemyProps prop = enemyProgress[enemId];
		SocialAchivment achiv = prop.achivments[prop.currentAchivment];
		achiv.progress = Mathf.Min(1f, (float)prop.value / achiv.score);
		if (achiv.progress == 1 && !achiv.complited)
		{
			achiv.complited = true;
			Social.ReportProgress(Application.platform == RuntimePlatform.Android ? achiv.Android_id : achiv.IOS_id, 100, Reported);
			Zepelin.Instance.SelectAchivment(enemId);
		}
	}

	void Reported(bool success)
	{
		Debug.Log("Achivment Reported " + success);
	}

	/// <summary>
	/// Pays a complited, uncollected current step and moves on to the next step; the last step
	/// stays current once collected.
	/// </summary>
	public void AchivmentCollect(int enemId)
	{
		SocialEnemyProps prop = enemyProgress[enemId];
		SocialAchivment achiv = prop.achivments[prop.currentAchivment];
		if (!achiv.complited || achiv.collected)
		{
			return;
		}
		achiv.collected = true;
		GameSettings.totalCoins += achiv.reward;
		if (prop.currentAchivment < prop.achivments.Length - 1)
		{
			prop.currentAchivment++;
			UpdateProgress(enemId);
		}
		Save();
		AchivmentsManager.Instance.RefreashAchivments();
	}

	void Load()
	{
		for (int i = 0; i < enemyProgress.Length; i++)
		{
			SocialEnemyProps prop = enemyProgress[i];
			string key = "SocialEnemy" + i;
			prop.value = PlayerPrefs.GetInt(key + "value", prop.value);
			prop.currentAchivment = PlayerPrefs.GetInt(key + "currentAchivment", prop.currentAchivment);
			for (int j = 0; j < prop.achivments.Length; j++)
			{
				SocialAchivment achiv = prop.achivments[j];
				achiv.complited = PlayerPrefs.GetInt(key + "_" + j + "complited", achiv.complited ? 1 : 0) == 1;
				achiv.collected = PlayerPrefs.GetInt(key + "_" + j + "collected", achiv.collected ? 1 : 0) == 1;
			}
			SocialAchivment current = prop.achivments[prop.currentAchivment];
			current.progress = Mathf.Min(1f, (float)prop.value / current.score);
		}
	}

	void Save()
	{
		for (int i = 0; i < enemyProgress.Length; i++)
		{
			SocialEnemyProps prop = enemyProgress[i];
			string key = "SocialEnemy" + i;
			PlayerPrefs.SetInt(key + "value", prop.value);
			PlayerPrefs.SetInt(key + "currentAchivment", prop.currentAchivment);
			for (int j = 0; j < prop.achivments.Length; j++)
			{
				PlayerPrefs.SetInt(key + "_" + j + "complited", prop.achivments[j].complited ? 1 : 0);
				PlayerPrefs.SetInt(key + "_" + j + "collected", prop.achivments[j].collected ? 1 : 0);
			}
		}
	}
}

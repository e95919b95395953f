/*
 * Fills the achievement UI rows from SocialGaming's per-enemy progress, pairing row i with enemy
 * i. It marks reached steps complete and reports them to analytics. Filling runs on the first
 * enable only; later refreshes need a direct call.
 */
using UnityEngine;

public class AchivmentsManager : MonoBehaviour {

	public Achivment[] achivments;
	bool achivmentsCalculated = false;

	public static AchivmentsManager Instance;

	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization


	void OnEnable()
	{

		if (!achivmentsCalculated) 
		{
			RefreashAchivments ();
		} 
	}

	public void RefreashAchivments () {
		achivmentsCalculated = true;
		SocialGaming social = SocialGaming.Instance;
		for (int i = 0; i < achivments.Length; i++) {
			Achivment achiv = achivments[i];
			// Requires enemyProgress to have at least as many entries as achivments.
			SocialEnemyProps prop = social.enemyProgress[i];
			SocialAchivment currentachiv = prop.achivments[prop.currentAchivment];
			achiv.enemId = i;
			achiv.price.text = currentachiv.reward.ToString () + "x";
			achiv.progress.value = currentachiv.progress;
			achiv.icon.sprite = prop.sprite;

			achiv.title.text =  currentachiv.name.Length > 0 ?  currentachiv.name :prop.name;
			achiv.description.text = prop.prefix + " " + currentachiv.score.ToString() + " " + prop.name + "s";
			// A slider value of exactly 1 marks the step complete and logs it to Facebook, Google
			// Analytics and Flurry.
			if (achiv.progress.value == 1)
			{
				currentachiv.complited = true;
				string eventStr = "Achivments Achived " +prop.name + " - " + (currentachiv.name.Length > 0 ?  currentachiv.name : "step: " + prop.currentAchivment);
				Facebook.Unity.FB.LogAppEvent(eventStr);
				GoogleAnalyticsV4.instance.LogEvent("Achivments",prop.name,currentachiv.name.Length > 0 ?  currentachiv.name : "step: " + prop.currentAchivment, GameManager.score);
				Analytics.Flurry.Instance.LogEvent(eventStr);
			}
			// Hidden by default and shown only for a completed step not yet collected; a collected
			// step shows empty progress and "Completed".
			achiv.collect.gameObject.SetActive(false);
			if (currentachiv.complited)
			{
				if (!currentachiv.collected)
				{
					achiv.collect.gameObject.SetActive(true);
				}
				else
				{
					achiv.collect.gameObject.SetActive(false);
					achiv.progress.value = 0;
					achiv.price.text = "Completed";

				}
			}
		}
	}

}

/*
 * Shows a badge counting enemies whose current achievement is completed but not yet collected,
 * recounted each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class AchivmentsButton : MonoBehaviour {

	public GameObject badge;
	public Text badgeField;
	int achivedCount;

	void Start () {
	}

	void OnEnable()
	{
		RefreashAchivments ();
	}
	
	public void RefreashAchivments()
	{
		achivedCount = 0;
		SocialGaming social = SocialGaming.Instance;
		for (int i = 0; i < social.enemyProgress.Length; i++) {
			SocialEnemyProps prop = social.enemyProgress[i];
			// Only each enemy's current step is checked, so each enemy adds at most one.
			SocialAchivment achiv = prop.achivments[prop.currentAchivment];
			if (achiv.complited && !achiv.collected )
			{
				achivedCount ++;
			}
		}
		if (achivedCount > 0) 
		{
			badge.SetActive(true);
			badgeField.text = achivedCount.ToString ();
		}
		else
		{
			badge.SetActive(false);
		}

	}

}

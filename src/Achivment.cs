/*
 * UI row for one enemy's current achievement; its collect button passes the stored enemy index to
 * SocialGaming.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achivment : MonoBehaviour {


	public Image icon;
	public Text title;
	public Text description;
	public Text price;
	public Slider progress;
	public Button collect;
	public int enemId;
	// Use this for initialization
	void Start () {
		
	}
	
	public void CollectPrice()
	{
		SocialGaming.Instance.AchivmentCollect (enemId);
	}



}

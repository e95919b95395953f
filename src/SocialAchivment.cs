/*
 * Serializable data for one achievement step: target score, reward, progress and completion flags.
 */
using UnityEngine;

[System.Serializable]
public class SocialAchivment {


	public string IOS_id;
	public string Android_id;
	public string name;
	public int score;
	public int reward;
	public float progress;
	public bool complited =false;
	public bool collected = false;

}

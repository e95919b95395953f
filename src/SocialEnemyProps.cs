/*
 * Serializable per-enemy achievement state; currentAchivment indexes into achivments to select the
 * active step.
 */
using UnityEngine;
using Parse;

[System.Serializable]
public class SocialEnemyProps  {
	public string name;
	public string prefix;
	public string donePrefix;
	public Sprite sprite;
	public int value;
	public int currentAchivment;
	public SocialAchivment[] achivments;
	
}

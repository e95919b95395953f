using UnityEngine;

public class ObstacleManager : MonoBehaviour {

	public enum ObstacleTypes { Type1, Type2, Type3, Type4, Type5 }

	/// <summary>
	/// One entry per ObstacleTypes value, in the same order.
	/// </summary>
	public ObstacleType[] obstacleTypes = new ObstacleType[] { new ObstacleType (), new ObstacleType (), new ObstacleType (), new ObstacleType (), new ObstacleType () };
	public GameObject currentObstacle;

	/// <summary>
	/// Hides the obstacle shown before and shows a random one of the type; an empty type shows none.
	/// </summary>
	public void GetObstacleByType (ObstacleTypes type) {
		if (currentObstacle != null)
			currentObstacle.SetActive (false);
		currentObstacle = null;
		for (int i = 0; i < obstacleTypes.Length; i++)
			obstacleTypes[i].show = i == (int)type;

		var list = obstacleTypes[(int)type].list;
		if (list.Count == 0)
			return;
		currentObstacle = list[Random.Range (0, list.Count)];
		currentObstacle.SetActive (true);
	}
}

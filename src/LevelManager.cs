/*
 * Scrolls a row of level blocks left at the prefs' level speed. Each block that passes the
 * camera's left edge is moved to the end of the row with new content, whose difficulty follows the
 * score. GameManager.Instance must exist before Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {

	public static LevelManager Instance;
	public GameManager.LevelBlockStyle currentStyle;
	public List<LevelBlockManager> blocks = new List<LevelBlockManager> ();
	public Vector2 blockSize = new Vector2 (10f, 9.2f);
	public int mediumScore = 20;
	public int hardScore = 50;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Lays the blocks out in a row from this object's position; the first blocks of a round are empty (Type0).
	/// </summary>
	void Start () {
		// Blocks sit one block width plus obstacleDistance apart: with a width of 10 and a
		// distance of 2, they stand at 0, 12 and 24 from this object.
		float spacing = blockSize.x + GameManager.Instance.prefs.obstacleDistance;
		for (int i = 0; i < blocks.Count; i++) {
			LevelBlockManager block = blocks[i];
			block.transform.position = transform.position + Vector3.right * spacing * i;
			block.size = blockSize;
			block.currentStyle = currentStyle;
			block.GenerateLevelBlock (0, 0);
		}
	}

	void Update () {
		if (GameManager.paused || blocks.Count == 0)
			return;
		GamePrefs prefs = GameManager.Instance.prefs;
		// After this frame's move, lastX holds the rightmost block's x. Each recycled block goes
		// one spacing past it, so two blocks that leave together line up one after the other.
		float lastX = float.MinValue;
		for (int i = 0; i < blocks.Count; i++) {
			blocks[i].transform.position += Vector3.left * prefs.levelSpeed * Time.deltaTime;
			lastX = Mathf.Max (lastX, blocks[i].transform.position.x);
		}
		// Screen point (0,0) gives the world x of the main camera's left edge.
		float leftEdge = Camera.main.ScreenToWorldPoint (Vector3.zero).x;
		for (int i = 0; i < blocks.Count; i++) {
			LevelBlockManager block = blocks[i];
			if (block.transform.position.x + blockSize.x / 2 >= leftEdge)
				continue;
			// The block that left the screen goes behind the last one with new content.
			lastX += blockSize.x + prefs.obstacleDistance;
			block.transform.position = new Vector3 (lastX, block.transform.position.y, block.transform.position.z);
			block.currentStyle = currentStyle;
			// Random.Range over ints excludes its top value, so every LevelBlockType can come up.
			// With obstacles turned off, every new block is type 0.
			int type = prefs.showObstacles ? Random.Range (0, System.Enum.GetValues (typeof(LevelBlockManager.LevelBlockType)).Length) : 0;
			block.GenerateLevelBlock (type, (int)GetDifficulty ());
		}
	}

	/// <summary>
	/// With the default thresholds, a score of 0–19 is Easy, 20–49 is Medium and 50 or more is
	/// Hard.
	/// </summary>
	LevelBlockManager.LevelBlockDifficulty GetDifficulty () {
		if (GameManager.score >= hardScore)
			return LevelBlockManager.LevelBlockDifficulty.Hard;
		if (GameManager.score >= mediumScore)
			return LevelBlockManager.LevelBlockDifficulty.Medium;
		return LevelBlockManager.LevelBlockDifficulty.Easy;
	}
}

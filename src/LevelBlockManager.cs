/*
 * Fills one level block with pooled objects placed on a grid of nine spawn points, three rows of
 * three, whose positions the size setter derives. Each generation first clears the grid and then
 * claims slots in a fixed order: obstacles by block type, an optional special, enemies, energy and
 * then a coin. Each later step therefore draws only from the slots that earlier steps left free.
 * Obstacles and enemies are reused by taking the first inactive entry in their pool lists. An
 * ocean block with the special shown holds only the special and one obstacle.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelBlockManager : MonoBehaviour
{
    public bool showSpecial;
    public bool showEnergy;
    public enum LevelBlockType { Type0=0, Type1, Type2, Type3 }
    public enum LevelBlockDifficulty { Easy=0, Medium, Hard }

    /// <summary>
    /// Assigning the size also lays out the spawn points. With H = (width − 2·margin)/3, the
    /// columns sit at x = −H, 0 and H, and each group of three points forms a row at y = −height/2,
    /// 0 + centerOffsetY and +height/2. For example, size (12, 8) with margin 1 gives H ≈ 3.33,
    /// which puts point 4 at (0, centerOffsetY) and point 8 at (3.33, 4). Points 0–2 are the bottom
    /// row, 3–5 the middle row and 6–8 the top row.
    /// </summary>
    public Vector2 size { get { return localSize; } set { localSize = value; 
                float H = (localSize.x - horizontalMargin * 2) / 3;
                int i = 0, j = 0;
                for (int z = 0; z < assetSpawnPoints.Length; z++)
                {
                    AssetSpawnPoint assetSlot = assetSpawnPoints[z];
                    int k = i%3;
                    if(j == 1)
                        assetSlot.position = new Vector3(H * k - H, localSize.y/2 * j - localSize.y / 2 + centerOffsetY, 0);
                    else
                        assetSlot.position = new Vector3(H * k - H, localSize.y / 2 * j - localSize.y / 2, 0);
                    if (k == 2)
                        j++;
                    i++;
                }
        	}
    }

    public float horizontalMargin;
    public float centerOffsetY;

    public GameObject energy;
    public GameObject coin;
    public GameObject special;
    public GameObject water;
    public GameObject ground;
    public AssetSpawnPoint[] assetSpawnPoints = new AssetSpawnPoint[] { new AssetSpawnPoint(), new AssetSpawnPoint(), new AssetSpawnPoint(), new AssetSpawnPoint(), new AssetSpawnPoint(), new AssetSpawnPoint(), new AssetSpawnPoint(), new AssetSpawnPoint(), new AssetSpawnPoint() };
    public List<ObstacleManager> obstacles = new List<ObstacleManager>();
    public List<EnemyManager> enemys = new List<EnemyManager>();
    public int numberOfEnemys = 3;
    public int numberOfObstacles = 3;
    public GameManager.LevelBlockStyle currentStyle;
    public LevelBlockType currentType;
    public LevelBlockDifficulty currentDifficulty;

    /// <summary>
    /// These are percentages compared against Random.Range(0, 100). enemyChance drops to 50 once an
    /// ocean block fills its enemies and is not set back for later blocks.
    /// </summary>
    float enemyChance = 100;
    float obstacleChance = 100;
    float energyTopOffset = 1.5f;
    float energyBottomOffset = 2f;
    [SerializeField]
    private Vector2 localSize;

    void Start()
    {
    }

    public void GenerateLevelBlock(int index, int difficulty = 0)
    {
		GenerateLevelBlockCorutine(index, difficulty);
	}

	/// <summary>
	/// The body is a copy of GenerateLevelBlockCorutine, so a change to one needs the same change
	/// in the other.
	/// </summary>
	public void GenerateLevelBlockEditor(int index, int difficulty = 0)
	{
		ResetGrid();
		if (showSpecial && currentStyle == GameManager.LevelBlockStyle.Ochean)
		{
			GridFillWhail();
		}
		else
		{
			currentType = (LevelBlockType)index;
			currentDifficulty = (LevelBlockDifficulty)difficulty;
			GridFillObstacles(index, difficulty);
			if (showSpecial)
				GridFillSpecial();
			GridFillEnemys();
			if (showEnergy && !GameManager.infiniteEnergy && !GameManager.temporaryInfiniteEnergy)
				GridFillEnergy();
			GridFillCoin();
		}
	}

	/// <summary>
	/// index picks the block type, and 0 places no obstacles. difficulty is 0 to 2. The call runs
	/// synchronously. Obstacles and the special must claim their slots before enemies, energy and
	/// the coin search for free ones.
	/// </summary>
	public void GenerateLevelBlockCorutine(int index, int difficulty = 0)
    {
        ResetGrid();
        if (showSpecial && currentStyle == GameManager.LevelBlockStyle.Ochean)
        {     
            GridFillWhail();
        }
        else
        {
            currentType = (LevelBlockType)index;
            currentDifficulty = (LevelBlockDifficulty)difficulty;
            GridFillObstacles(index, difficulty);
            if (showSpecial)
                GridFillSpecial();
            GridFillEnemys();
            if (showEnergy && !GameManager.infiniteEnergy && !GameManager.temporaryInfiniteEnergy)
                GridFillEnergy();
            GridFillCoin();
        }
    }

    public void ResetGrid()
    {
        // Clearing the full flags and deactivating pooled objects returns them to the free pools.
        // energy and coin are used without a null check, so both must be assigned.
        for (int i = 0; i < assetSpawnPoints.Length; i++)
            assetSpawnPoints[i].full = false;

        for (int i = 0; i < enemys.Count; i++)
        {
            var _object = enemys[i].gameObject;
            if (_object.activeSelf)
                _object.gameObject.SetActive(false);       
        }
        for (int i = 0; i < obstacles.Count; i++)
        {
            var _object = obstacles[i].gameObject;
            if (_object.activeSelf)
               _object.gameObject.SetActive(false);
        }
        energy.SetActive(false);

		if (special != null)
			special.SetActive(false);
        
		coin.SetActive(false);
    }

    void GridFillWhail()
    {
        // The special goes in slot 1 (bottom middle) and a Type3 obstacle in top-row slot 6, 7 or
        // 8, because the integer Random.Range excludes 9.
        AssetSpawnPoint spaun = assetSpawnPoints[1];
        special.SetActive(true);
        special.transform.localPosition = spaun.position;
        ObstacleManager worm = getFreeObstacleIn(obstacles);
        worm.gameObject.SetActive(true);
        worm.GetObstacleByType(ObstacleManager.ObstacleTypes.Type3);
        int rndWorm = Random.Range(6, 9);
        worm.transform.localPosition = assetSpawnPoints[rndWorm].position;
        assetSpawnPoints[rndWorm].full = true;
    }

    void GridFillSpecial()
    {
        List<AssetSpawnPoint> freeSpawnPoints = new List<AssetSpawnPoint>();
        // Only bottom-row slots 0–2 are candidates, and at least one must be free because the
        // index is drawn from this list.
        for (int i = 0; i < 3; i++)
        {
            AssetSpawnPoint spPoint = assetSpawnPoints[i];
            if (!spPoint.full)
                freeSpawnPoints.Add(spPoint);
        }
        int freeSpawnPointIndex = Random.Range(0, freeSpawnPoints.Count);
        AssetSpawnPoint freeSpawnPoint = freeSpawnPoints[freeSpawnPointIndex];
        freeSpawnPoint.full = true;
        if (special)
        {
            special.SetActive(true);
            special.transform.localPosition = freeSpawnPoint.position;
            Enemy tempEnemy = special.GetComponent<Enemy>();
            if (tempEnemy.randomScale)
			{
				// Random.Range(0, 2) gives 0 or 1, so half the time the negated x scale mirrors
				// the special.
				int randomFlip = 1;
				if (Random.Range(0, 2) == 0)
					randomFlip = -1;
				float randomScale = Random.Range(0.9f, 1.8f);
				tempEnemy.transform.localScale = new Vector3(randomScale * randomFlip, randomScale, randomScale);
			}
        }
    }
    void GridFillEnergy()
    {
        List<AssetSpawnPoint> freeSpawnPoints = new List<AssetSpawnPoint>();
        for (int i = 0; i < assetSpawnPoints.Length; i++)
        {
            AssetSpawnPoint spPoint = assetSpawnPoints[i];
            if (!spPoint.full)
                freeSpawnPoints.Add(spPoint);
        }
        int freeSpawnPointIndex = Random.Range(0, freeSpawnPoints.Count);
        AssetSpawnPoint freeSpawnPoint = freeSpawnPoints[freeSpawnPointIndex];
        freeSpawnPoint.full = true;
        energy.SetActive(true);
        Vector3 yOffset = Vector3.zero;
        // Top-row pickups move down by energyTopOffset and bottom-row pickups move up by
        // energyBottomOffset. With height 8, a top slot at y = 4 puts the energy at y = 2.5. The
        // exact comparison matches because the setter computes these rows as ±height/2.
        if (freeSpawnPoint.position.y == size.y / 2)
            yOffset = Vector3.down * energyTopOffset;
        else if (freeSpawnPoint.position.y == -size.y / 2)
            yOffset = Vector3.up * energyBottomOffset;
        energy.transform.localPosition = freeSpawnPoint.position + yOffset;
    }
	void GridFillCoin ()
	{
		List<AssetSpawnPoint> freeSpawnPoints = new List<AssetSpawnPoint> ();
		for (int i = 0; i < assetSpawnPoints.Length; i++) {
			AssetSpawnPoint spPoint = assetSpawnPoints [i];
			if (!spPoint.full)
				freeSpawnPoints.Add (spPoint);
		}
		int freeSpawnPointIndex = Random.Range (0, freeSpawnPoints.Count);
		AssetSpawnPoint freeSpawnPoint = freeSpawnPoints [freeSpawnPointIndex];
		freeSpawnPoint.full = true;
		coin.SetActive(true);
		Vector3 yOffset = Vector3.zero;
		// Coins take the same inward offsets as energy.
		if (freeSpawnPoint.position.y == size.y / 2)
			yOffset = Vector3.down * energyTopOffset;
		else if (freeSpawnPoint.position.y == -size.y / 2)
			yOffset = Vector3.up * energyBottomOffset;
		coin.transform.localPosition = freeSpawnPoint.position + yOffset;
	}
    void GridFillObstacles(int index, int difficulty = 0)
    {
        // Places one obstacle per row: Type1 at the bottom, Type5 in the middle and Type3 at the
        // top, each in slot column + row × 3.
        if (index == 1)
        {
            int rndSpawnPoint1 = 6;
            int rndSpawnPoint2 = 6;
            // A requested 2 stays 2 with chance 2/3 and ends as 1 or 0 with chance 1/6 each. A
            // requested 1 drops to 0 half the time.
            if (difficulty == 2 && Random.Range(0, 3) == 0)
                difficulty = 1;
			if (difficulty == 1 && Random.Range(0, 2) == 0)
				difficulty = 0;
			ObstacleManager.ObstacleTypes[] typees = new ObstacleManager.ObstacleTypes[] { ObstacleManager.ObstacleTypes.Type1, ObstacleManager.ObstacleTypes.Type5, ObstacleManager.ObstacleTypes.Type3 };
            for (int i = 0; i < 3; i++)
            {
                // Difficulties 0 and 1 leave the middle row empty.
                if ((difficulty == 0 || difficulty == 1) && i == 1)
                    continue;
                ObstacleManager obs = getFreeObstacleIn(obstacles);
                obs.gameObject.SetActive(true);
                obs.GetObstacleByType(typees[i]);
                // Both indexes start at 6, which no column equals, so the first row always draws a
                // column. For difficulties 0 and 2, the next row redraws until its column differs
                // from the previous row's. For difficulty 1, rndSpawnPoint2 stays 6, so the top
                // obstacle sits directly above the bottom one.
                while (rndSpawnPoint1 == rndSpawnPoint2)
                    rndSpawnPoint1 = Random.Range(0, 3);
                obs.transform.localPosition = assetSpawnPoints[rndSpawnPoint1 + i * 3].position;
                assetSpawnPoints[rndSpawnPoint1 + i * 3].full = true;
                if (difficulty == 2 || difficulty == 0)
                    rndSpawnPoint2 = rndSpawnPoint1;
            }
        }
        if (index == 2)
        {         
            if (Random.Range(0f, 100f) < obstacleChance)
            {
                ObstacleManager.ObstacleTypes[] types = new ObstacleManager.ObstacleTypes[] { ObstacleManager.ObstacleTypes.Type2, ObstacleManager.ObstacleTypes.Type4 };
                List<int> rndSpawnPointArr = new List<int>();
                rndSpawnPointArr.Add(1);
                rndSpawnPointArr.Add(7);
                // A single draw picks both slot and type, so Type2 always goes in slot 1 and Type4
                // in slot 7. Slot 4 is then reserved and left empty.
                int rndType = Random.Range(0, rndSpawnPointArr.Count);
                int rndSpawnPoint = rndSpawnPointArr[rndType];
                ObstacleManager obs = getFreeObstacleIn(obstacles);
                obs.gameObject.SetActive(true);
                obs.GetObstacleByType(types[rndType]);
                obs.transform.localPosition = assetSpawnPoints[rndSpawnPoint].position;
                assetSpawnPoints[rndSpawnPoint].full = true;
                assetSpawnPoints[4].full = true;
            }
            
        }
        if (index == 3)
        {
            // A draw of 0 puts Type2 in slot 0 and Type4 in slot 8, while 1 puts them in slots 2
            // and 6, so they always sit in opposite corners. Reserving slots 3 and 5 leaves only
            // slot 4 free in the middle row.
            int rndSpawnPointArr = Random.Range(0, 2);
            if (Random.Range(0f, 100f) < obstacleChance)
            {
                ObstacleManager obs = getFreeObstacleIn(obstacles);
                obs.gameObject.SetActive(true);
                obs.GetObstacleByType(ObstacleManager.ObstacleTypes.Type2);
                obs.transform.localPosition = assetSpawnPoints[(rndSpawnPointArr) * 2].position;
                assetSpawnPoints[(rndSpawnPointArr) * 2].full = true;
            }
            if (Random.Range(0f, 100f) < obstacleChance)
            {
                ObstacleManager obs = getFreeObstacleIn(obstacles);
                obs.gameObject.SetActive(true);
                obs.GetObstacleByType(ObstacleManager.ObstacleTypes.Type4);
                obs.transform.localPosition = assetSpawnPoints[((1 - rndSpawnPointArr) * 2) + 6].position;
                assetSpawnPoints[((1 - rndSpawnPointArr) * 2) + 6].full = true;
            }
            assetSpawnPoints[5].full = true;
            assetSpawnPoints[3].full = true;
        }

    }
    void GridFillEnemys()
    {
        if(currentStyle == GameManager.LevelBlockStyle.Ochean)
            enemyChance = 50;
        List<AssetSpawnPoint> freeSpawnPoints = new List<AssetSpawnPoint>();
        for (int i = 0; i < 3; i++)
        {
            AssetSpawnPoint spPoint = assetSpawnPoints[i];
            if (!spPoint.full)
                freeSpawnPoints.Add(spPoint);
        }

        // Each free bottom slot rolls on its own, so between zero and three enemies appear.
        for (int i = 0; i < freeSpawnPoints.Count; i++)
        {
            AssetSpawnPoint freeSpawnPoint = freeSpawnPoints[i];
            if (Random.Range(0f, 100f) < enemyChance)
            {
                EnemyManager enemy = getFreeEnemyIn(enemys);
                enemy.gameObject.SetActive(true);
                enemy.GetRandomEnemy();
                enemy.transform.localPosition = freeSpawnPoint.position;
                freeSpawnPoint.full = true;
            }    
        }
    }

    /// <summary>
    /// Returns the first inactive obstacle, or null when none is inactive. Callers use the result
    /// without a null check, so the pool needs three free obstacles for type 1 blocks.
    /// </summary>
    ObstacleManager getFreeObstacleIn(List<ObstacleManager> arr)
    {
        for (int i = 0; i < arr.Count; i++)
        {
            ObstacleManager obs = arr[i];
            if (!obs.gameObject.activeSelf)
                return obs;
        }
        return null;
    }
	/// <summary>
	/// The enemy pool needs up to three free entries, one for each bottom slot.
	/// </summary>
	EnemyManager getFreeEnemyIn(List<EnemyManager> arr)
	{
		for (int i = 0; i < arr.Count; i++)
		{
			EnemyManager obs = arr[i];
			if (!obs.gameObject.activeSelf)
				return obs;
		}
		return null;
	}
}

[System.Serializable]
public class ObstacleType
{
    public bool show;
    public List<GameObject> list = new List<GameObject>();
}

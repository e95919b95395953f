/*
 * Spawns background mountains from a fixed array used as a pool. A repeating timer activates at
 * most one inactive mountain per tick, and only while the level style is Forest. It places the
 * mountain at x 15.5 on the bottom edge and regenerates it with a scale index of 0 to 2 that never
 * repeats the previous one. A scale of 0 also places the rainbow 4 units to the right if the
 * rainbow is not already shown.
 */
using UnityEngine;

public class EnvironmentManager : MonoBehaviour {

    public float horizontalMargin;
    public Mountain[] mountains;
    public Rainbow rainbow;
    public Vector2 size = new Vector2(9.2f,9.2f);

    public int numberOfPoints = 3;
    public AssetSpawnPoint[] assetSpawnPoints = 
        new AssetSpawnPoint[] 
        {
        new AssetSpawnPoint(),
        new AssetSpawnPoint(), 
        new AssetSpawnPoint()
    };

    public float ratio = 0.5f;

    void Start()
    {
        // The interval is read once: the default speed 7 × ratio 0.5 gives a mountain check every
        // 3.5 s, and later speed changes do not affect it.
        InvokeRepeating("StartMountain", 0, GameManager.Instance.prefs.levelSpeed * ratio);
    }
    /// <summary>
    /// This is static, so the no-repeat rule carries across instances and scene loads.
    /// </summary>
    public static float prevScale = 0;
	
    void StartMountain()
    {
        if(LevelManager.Instance.currentStyle == GameManager.LevelBlockStyle.Forest)
        {
            for (int i = 0; i < mountains.Length; i++)
            {
                var item = mountains[i];
                if (!item.gameObject.activeSelf)
                {
                    int scale = getRandom();
                    item.transform.localPosition = new Vector3(15.5f, -size.y / 2);
                    item.gameObject.SetActive(true);
                    item.Regenerate(scale);
                    if (scale == 0 && !rainbow.gameObject.activeSelf)
                    {
                        rainbow.gameObject.SetActive(true);
                        rainbow.transform.localPosition = item.transform.localPosition + Vector3.right * 4;
                        rainbow.Regenerate(scale + 3);
                    }
                    // Only the first inactive mountain is used. If every mountain is active, the
                    // tick does nothing.
                    break;
                }
            }
        }
    }

    public void GenerateRandomMountains()
    {
       
        if (mountains != null)
        {
            // Hiding the rainbow first means the first mountain that rolls a 0 gets the rainbow.
            // These mountains are regenerated where they stand, without being moved.
            rainbow.gameObject.SetActive(false);
            for (int m = 0; m < mountains.Length; m++)
            {
                var item = mountains[m];
                int scale = getRandom();
                item.Regenerate(scale);
                if(scale == 0 && !rainbow.gameObject.activeSelf)
                {
                    rainbow.gameObject.SetActive(true);
                    rainbow.transform.localPosition = item.transform.localPosition + Vector3.right *4;
                    rainbow.Regenerate(scale + 3);
                }
            }
        }
        else
        {
            Debug.LogError("there is no mountains to generate",this);
        }
    }

    private int getRandom()
    {
        int randomScale = Random.Range(0, 3);
        // The loop retries until the result differs from the last one: after a 1 it returns 0 or
        // 2.
        do
        {
            randomScale = Random.Range(0, 3);
        }
        while (prevScale == randomScale);
        prevScale = randomScale;
        return randomScale;
    }
}

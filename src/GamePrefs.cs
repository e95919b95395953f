/*
 * Level speed and obstacle distance stored on an asset and saved to PlayerPrefs on every set.
 * RefreashPropertys loads any saved values over the asset defaults. showObstacles is kept only in
 * memory.
 */
using UnityEngine;

[System.Serializable]
public class GamePrefs : ScriptableObject
{
    [SerializeField]
    float _levelSpeed = 7;
    [SerializeField]
    float _obstacleDistance = 5;
    [SerializeField]
    bool _showObstacles = true;

    public void RefreashPropertys()
    {
        // Keys that were never saved leave the serialized defaults, 7 and 5, in place.
        if (PlayerPrefs.HasKey("levelSpeed"))
            _levelSpeed = PlayerPrefs.GetFloat("levelSpeed");
        if (PlayerPrefs.HasKey("obstacleDistance"))
            _obstacleDistance = PlayerPrefs.GetFloat("obstacleDistance");
    }

    public float levelSpeed {
        get { return _levelSpeed; }
        set { _levelSpeed = value;
            PlayerPrefs.SetFloat("levelSpeed", value);
        }
    }

    public float obstacleDistance {
        get { return _obstacleDistance; }
        set { _obstacleDistance = value;
            PlayerPrefs.SetFloat("obstacleDistance", value);
        }
    }

    /// <summary>
    /// /only for debuging
    /// </summary>
    public bool showObstacles {
        get { return _showObstacles; }
        set { _showObstacles = value; }
    }
}

/*
 * Serializable position-and-flag pair that Unity can store inside serialized component fields.
 */
using UnityEngine;

[System.Serializable]
public class AssetSpawnPoint
{
    public Vector3 position;
    public bool full;
}

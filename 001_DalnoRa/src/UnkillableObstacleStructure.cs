/*
 * Obstacle structure asset that adds an unkillable tile type plus whether the tile rotates and in
 * which direction, each set in the inspector and exposed read-only.
 */
using UnityEngine;

 [CreateAssetMenu]
public class UnkillableObstacleStructure : BaseObstacleStructure
{
    [Header("UnkillableTileSettings")]
    [SerializeField]
    private UnkillableTileTypes unkillableTileType;
    [SerializeField]
    private bool isRotating;
    [SerializeField]
    private bool isClockwise;

    public bool IsRotating
    {
        get
        {
            return isRotating;
        }
    }

    public bool IsClockwise
    {
        get
        {
            return isClockwise;
        }
    }

    public UnkillableTileTypes UnkillableTileType
    {
        get
        {
            return unkillableTileType;
        }
    }
}

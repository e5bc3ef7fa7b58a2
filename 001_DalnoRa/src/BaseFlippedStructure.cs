/*
 * Obstacle structure asset that adds a flip flag set in the inspector and exposed read-only
 * through IsFlip.
 */
using UnityEngine;

 [CreateAssetMenu]
public class BaseFlippedStructure : BaseObstacleStructure
{
    [Header("FlippingProperties")]
    [SerializeField]
    private bool isFlip = false;

    public bool IsFlip
    {
        get
        {
            return isFlip;
        }
    }
}

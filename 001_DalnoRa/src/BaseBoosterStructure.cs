/*
 * Asset-creatable obstacle data for boosters, adding a direction and a layer mask that other code
 * can read but not change.
 */
using UnityEngine;

[CreateAssetMenu]
public class BaseBoosterStructure : BaseObstacleStructure
{
    [Header("BoosterSettigns")]
    [SerializeField] private BoosterDirections boosterDirection;
    [SerializeField] private LayerMask hittingMask;
    public BoosterDirections BoosterDirection => boosterDirection;
    public LayerMask HittingMask => hittingMask;
}

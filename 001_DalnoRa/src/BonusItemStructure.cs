using UnityEngine;

/// <summary>
/// The settings of a bonus item tile: which item it gives.
/// </summary>
[CreateAssetMenu]
public class BonusItemStructure : BaseObstacleStructure
{
    [Header("BonusItemSettings")]
    [SerializeField] private BonusItemTypes bonusItemType;

    public BonusItemTypes BonusItemType => bonusItemType;
}

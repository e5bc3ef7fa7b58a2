using UnityEngine;

/// <summary>
/// The base of the booster tiles that clear lines: the direction comes from their structure.
/// </summary>
public class BaseBoosterTile : BaseObstacleTile
{
    protected BoosterDirections boosterDirection;

    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);
        boosterDirection = ((BaseBoosterStructure) structure).BoosterDirection;
    }
}

/*
 * Bonus tile with two behaviours, chosen by the structure passed to Init. A plus-one item raises
 * OnPlusBallCollected and removes itself, on its first hit only. A diamond turns each ball that
 * hits it by a random angle and is removed once the grid finishes moving. ReInit clears both flags
 * so a reused tile starts fresh.
 */
using System;
using DG.Tweening;
using FullSerializer.Internal;
using DalnoRa.Core;
using UnityEngine;

public class BonusItemTile : BaseObstacleTile
{
    private BonusItemTypes bonusItemType;

    [SerializeField] private float maxAngle = 45;
    /// <summary>
    /// Converts degrees to radians (pi/180).
    /// </summary>
    private float radianMultiplier = 3.14159265359f / 180f;
    private bool isDiamondInterheit = false;
    private bool receivedPlusOne = false;

    public static event Action OnPlusBallCollected;

    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);
        var s = structure as BonusItemStructure;
        bonusItemType = s.BonusItemType;
    }

    public override void ReInit()
    {
        base.ReInit();
        isDiamondInterheit = false;
        receivedPlusOne = false;
    }

    private void OnEnable()
    {
        GridController.OnGridMovingEnds += GridControllerOnOnGridMovingEnds;
    }

    private void OnDisable()
    {
        GridController.OnGridMovingEnds -= GridControllerOnOnGridMovingEnds;
    }

    private void GridControllerOnOnGridMovingEnds()
    {
        // Only a diamond that was hit is removed when the move ends.
        if (isDiamondInterheit)
        {
            OnTileDestroy();
        }
    }

    public override void OnTriggerHit(prilabex.Collision collision)
    {
        if (bonusItemType == BonusItemTypes.BallPlusOne && !receivedPlusOne)
        {
            receivedPlusOne = true;
            OnPlusBallCollected?.Invoke();
            OnTileDestroy();
        }
        else if (bonusItemType == BonusItemTypes.Diamond)
        {
            isDiamondInterheit = true;

            var direct = (Vector3) collision.ballData.data.Direction;

            // The angle is in degrees, within plus or minus maxAngle.
            var randomValue = UnityEngine.Random.Range(-maxAngle, maxAngle);

            // This is a 2D rotation of the direction: rotating (1, 0) by 30 degrees gives about
            // (0.866, 0.5). The z component is dropped.
            var x = Mathf.Cos(randomValue * radianMultiplier) * direct.x -
                    Mathf.Sin(radianMultiplier * randomValue) * direct.y;
            var y = Mathf.Sin(radianMultiplier * randomValue) * direct.x +
                    Mathf.Cos(radianMultiplier * randomValue) * direct.y;

            var dir = new Vector3(x, y, 0);
            collision.ballData.data.Direction = dir;
        }
    }

}

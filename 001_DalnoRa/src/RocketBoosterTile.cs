using UnityEngine;

/// <summary>
/// The base of the three rocket boosters (horizontal, vertical, both). When the tile breaks it
/// launches a DestroyingRocket each way along its row, its column, or both; the rockets break the
/// tiles they pass, and the round waits until they have flown off the grid.
/// </summary>
public class RocketBoosterTile : BaseBoosterTile
{
    [SerializeField] private DestroyingRocket destroyingRocketPrefab;

    public override void OnTileDestroy()
    {
        // The rockets start from the tile's cell, so they are launched before the tile leaves it.
        if (boosterDirection == BoosterDirections.Horizontal || boosterDirection == BoosterDirections.Both)
        {
            Launch(DestroyingRocketStates.Left);
            Launch(DestroyingRocketStates.Right);
        }

        if (boosterDirection == BoosterDirections.Vertical || boosterDirection == BoosterDirections.Both)
        {
            Launch(DestroyingRocketStates.Up);
            Launch(DestroyingRocketStates.Down);
        }

        base.OnTileDestroy();
    }

    private void Launch(DestroyingRocketStates state)
    {
        DestroyingRocket rocket = Instantiate(destroyingRocketPrefab, transform.position, Quaternion.identity);
        rocket.SetData(GridCell.X, GridCell.Y, GridController.n, GridController.m, GridController.GridBounds.cellSize);
        rocket.SetState(state);
    }
}

using DalnoRa.Game.Common;
using UnityEngine;

/// <summary>
/// Told the outcome of each level (the popup that ended it, the level, the moves used, its
/// difficulty and its time) for fitting the moves to the player.
/// </summary>
public class ComplexitySystem : MonoBehaviour
{
    public void Add(WhenOpenPopup.EndGame endGame, int level, int moves, int levelDifficulty, int time)
    {
    }
}

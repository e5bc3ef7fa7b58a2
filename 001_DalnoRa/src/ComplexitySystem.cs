using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;

/// <summary>
/// Told the outcome of each level (the popup that ended it, the level, the moves used, its
/// difficulty and its time) for fitting the moves to the player. It counts the tries a level takes
/// (the kept count goes up with each loss) and reports the count when the level is won, as the
/// Complexity event. Nothing reads the count back to change a level's moves.
/// </summary>
public class ComplexitySystem : MonoBehaviour
{
    public void Add(WhenOpenPopup.EndGame endGame, int level, int moves, int levelDifficulty, int time)
    {
        var tries = ZPlayerPrefs.GetInt("ComplexityTries", 0) + 1;
        if (endGame == WhenOpenPopup.EndGame.Win)
        {
            AnalyticsAll.instance.Complexity(tries);
            tries = 0;
        }
        ZPlayerPrefs.SetInt("ComplexityTries", tries);
        ZPlayerPrefs.Save();
    }
}

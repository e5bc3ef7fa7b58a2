using System.Collections.Generic;

/// <summary>
/// The moves settings by the player's experience: the moves per level complexity and the moves
/// added for each experience level.
/// </summary>
[System.Serializable]
public struct ExperienceLevel
{
    public List<LevelComplexity> levelComplexity;
    public List<MovesOnExperienceLevel> movesOnExperienceLevel;
}

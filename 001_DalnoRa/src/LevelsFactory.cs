using DalnoRa.Core;
using DalnoRa.Game.Common;
using FullSerializer;
using UnityEngine;

/// <summary>
/// Gives the level to play, Variables.LevelNeedPlay, read from its file Resources/Levels/N.
/// </summary>
public class LevelsFactory : MonoBehaviour
{
    public Level GetLevel()
    {
        return FileUtils.LoadJsonFile<Level>(new fsSerializer(), "Levels/" + Variables.LevelNeedPlay);
    }
}

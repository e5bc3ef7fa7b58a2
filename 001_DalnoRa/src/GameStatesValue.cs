using UnityEngine;

/// <summary>
/// <see cref="ScriptableObject"/> that stored a <see cref="GameStates"/>.
/// </summary>
[CreateAssetMenu(fileName = "GameStates", menuName = "Values/GameStates")]
public class GameStatesValue : BaseValue<GameStates>
{
    
}

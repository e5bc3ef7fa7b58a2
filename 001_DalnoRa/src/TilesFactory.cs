using UnityEngine;

/// <summary>
/// Handed to the grid with the level; the tiles themselves come from Pool.
/// </summary>
public class TilesFactory : MonoBehaviour
{
}

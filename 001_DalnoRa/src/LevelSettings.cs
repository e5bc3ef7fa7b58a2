/*
 * Empty ScriptableObject that can be created from the Create/Level asset menu, named Level by
 * default.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Level", menuName = "Create/Level")]
public class LevelSettings : ScriptableObject
{
}

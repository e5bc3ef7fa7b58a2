using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial of each level that has one.
/// </summary>
[CreateAssetMenu(fileName = "DataTutorial", menuName = "Create/Settings/DataTutorial")]
public class DataTutorial : ScriptableObject
{
    public List<LevelsTutorial> Tutorials;
}

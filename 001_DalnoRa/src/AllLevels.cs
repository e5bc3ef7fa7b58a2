/*
 * Holds an inspector string field marked Button whose value equals the LoadAllLevel method name,
 * with levelNumber starting at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllLevels : MonoBehaviour
{
    [Button]
    public string LoadAllLevelButton = "LoadAllLevel";

    private int levelNumber = 1;
    private TextAsset textAsset;

    public void LoadAllLevel()
    {
    }

    bool While()
    {
        return false;
    }


}

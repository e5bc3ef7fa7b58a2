/*
 * Holds one ExperienceLevel set in the Unity inspector and exposes it to other code only for
 * reading.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Gameplay/Moves complexity settings", order = 104)]
public class MovesComplexitySettings : SingletonScriptableObject<MovesComplexitySettings>
{
    [SerializeField]
    private ExperienceLevel data;
    public ExperienceLevel Data
    {
        get
        {
            return data;
        }
    }
}

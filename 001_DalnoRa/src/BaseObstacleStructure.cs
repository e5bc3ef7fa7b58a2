/*
 * Holds the settings for one obstacle type as an asset made from the Create menu: its tile prefab,
 * its filling-space and rotation components, and behaviour flags, all exposed through read-only
 * properties.
 */
using UnityEngine;

[CreateAssetMenu]
public class BaseObstacleStructure : ScriptableObject
{
    [Header("BaseSettings")]
    [SerializeField] private ObstacleTypes obstacleType;
    /// <summary>
    /// Unless changed in the asset, an obstacle changes color, can be killed and moves, and is
    /// neither a trigger nor a booster.
    /// </summary>
    [SerializeField] private bool isNeedToChangeColor = true;
    [SerializeField] private bool isTrigger = false;
    [SerializeField] private bool isKillable = true;
    [SerializeField] private bool isNeedToMove = true;
    [SerializeField] private bool isBooster = false;
    [SerializeField] private BaseObstacleTile prefab;
    [SerializeField] private FillingSpaceComponent fillingSpaceComponent;
    [SerializeField] private RotationComponentPreset rotationComponentPreset;

    public bool IsBooster => isBooster;
    public BaseObstacleTile Prefab => prefab;
    public ObstacleTypes ObstacleType => obstacleType;
    public FillingSpaceComponent FillingSpaceComponent => fillingSpaceComponent;
    public RotationComponentPreset RotationComponentPreset => rotationComponentPreset;
    public bool IsNeedToMove => isNeedToMove;
    public bool IsKillable => isKillable;
    public bool IsTrigger => isTrigger;
    public bool IsNeedToChangeColor => isNeedToChangeColor;
}

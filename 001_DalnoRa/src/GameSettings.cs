/*
 * ScriptableObject asset holding gameplay tuning values set in the inspector, each exposed through
 * a read-only property; reference screen size defaults to 1024 by 1364, lightning percent to 30
 * and tile size multiplier to 0.9.
 */
using UnityEngine;

 [CreateAssetMenu(fileName = "GameSettings", menuName = "Create/Settings/GameSettings")]
public class GameSettings : ScriptableObject
{
    [Header("GameSettings")]
    [SerializeField] private float ballSpeed;
    [SerializeField] private float delayBetweenShots;
    [SerializeField] private float ballSpeedUpMultiplier;
    [SerializeField] private float boosterSpeed;
    /// <summary>
    /// The inspector limits minAngle to the range 0 to 90.
    /// </summary>
    [Range(0, 90)]
    [SerializeField] private float minAngle;
    [SerializeField] private float referenceScreenWidth = 1024;
    [SerializeField] private float referenceScreenHeight = 1364;
    [Range(0,100)]
    [SerializeField] private int lightningPercent = 30;
    [Range(0, 1)]
    [SerializeField] private float tileSizeMultiplier = .9f;

    public float ReferenceScreenHeight => referenceScreenHeight;
    public float ReferenceScreenWidth => referenceScreenWidth;

    public float BallSpeed => ballSpeed;

    public float DelayBetweenShots => delayBetweenShots;

    public float BallSpeedUpMultiplier => ballSpeedUpMultiplier;

    public float BoosterSpeed => boosterSpeed;

    public float MinAngle => minAngle;

    /// <summary>
    /// Stored as a whole percent from 0 to 100 but returned as a fraction, so the default 30 yields
    /// 0.3.
    /// </summary>
    public float LightningPercent => lightningPercent/100f;

    public float TileSizeMultiplier => tileSizeMultiplier;
}

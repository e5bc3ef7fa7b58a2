/*
 * Limits how often the laser booster's effect and sound calls fire. Status(true) arms both flags.
 * Update then makes each call once its own timer has reached 0.2 s, resets that timer and disarms
 * the flag. The timers keep running while disarmed, so arming after a long idle fires on the next
 * frame.
 */
using UnityEngine;

public class LaserActivateUpdate : MonoBehaviour
{
    [SerializeField] LaserBoosterTile laserBoosterTile;
    float accTime = 0.0f;
    float updateInterval = 0.2f;
    float accTimeSounds = 0.0f;
    float updateIntervalSounds = 0.2f;
    bool ifActivateEffects = false;
    bool ifActivateSounds = false;

    void Update()
    {
        accTime += Time.deltaTime;
        if (accTime >= updateInterval && ifActivateEffects)
        {
            laserBoosterTile.ActivateEffect();
            accTime = 0;
            ifActivateEffects = false;
        }
        
        accTimeSounds += Time.deltaTime;
        if (accTimeSounds >= updateIntervalSounds && ifActivateSounds)
        {
            laserBoosterTile.ActivateSounds();
            accTimeSounds = 0;
            ifActivateSounds = false;
        }
    }

    public void Status(bool val)
    {
        ifActivateEffects = val;
        ifActivateSounds = val;
    }
}

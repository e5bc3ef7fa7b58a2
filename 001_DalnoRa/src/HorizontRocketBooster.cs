/*
 * Rocket booster tile subtype that adds no behaviour beyond its base class.
 */
using UnityEngine;

public class HorizontRocketBooster : RocketBoosterTile
{
    public HorizontRocketBooster()
    {
    }
}

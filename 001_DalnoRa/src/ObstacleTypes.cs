/*
 * Obstacle and item kinds with explicit integer values grouped in hundreds: base shapes under 100,
 * larger shapes from 100, rockets from 200, lasers and items from 300, unkillable pieces from 400.
 */
using UnityEngine;

public enum ObstacleTypes
{
    None = 0,
    Quad1x1 = 1,
    TriangleBase = 4,
    TriangleLeft90 = 5,
    TriangleBottom180 = 6,
    TriangleRight90 = 7,
    /// <summary>
    /// Every value is explicit, so reordering members is harmless, but renumbering one changes what
    /// any stored integer maps to.
    /// </summary>
    Quad2x2 = 100,
    Quad3x3 = 101,
    Line1x2 = 102,
    Line1x3 = 103,
    Line1x4 = 104,
    Line1x5 = 105,
    Line1x6 = 106,
    Line1x7 = 107,
    Line2x1 = 108,
    Line3x1 = 109,
    LBase = 110,
    LLeft90 = 111,
    LBottom180 = 112,
    LRight90 = 113,
    ZLeft90Flip = 114,
    ZBaseFlip = 115,
    ZLeft90 = 116,
    ZBase = 117,
    TRight90 = 118,
    TBase = 119,
    TLeft90 = 120,
    TBottom180 = 121,
    Plus = 122,
    RocketHorizontal = 200,
    RocketVertical = 201,
    RocketBoth = 202,
    EnergyBall = 203,
    LaserHorizontal = 300,
    LaserVertical = 301,
    LaserBoth = 302,
    ItemPlusOne = 303,
    ItemDiamond = 306,
    UnkillableTile = 400,
    UnkillableTriangleSpinClockwise = 500,
    UnkillableTriangleSpinCounterClockwise = 550,
    UnkillableTileSpinClockwise = 551,
    UnkillableTileSpinCounterClockwise = 501,

}

// The tile kinds of the Pool's list: for each obstacle type the levels use, its settings asset with
// its tile prefab (plain and multi-cell tiles, rockets, energy ball, lasers, bonus items, unkillable
// and rotating tiles). A tile stands in its holder shifted so that its pivot cell is the holder's
// cell; a multi-cell tile has a collider for each cell it fills.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DalnoRa.Host
{
    public static class Tiles
    {
        [Flags]
        enum Kind { None = 0, Hp = 1, Killable = 2, Trigger = 4, Booster = 8, Moves = 16, Plain = Hp | Killable | Moves }

        public static List<BaseObstacleStructure> Structures(GameSettings settings)
        {
            GameObject rocket = Make.Prefab("DestroyingRocket", typeof(DestroyingRocket));
            Make.Set(rocket.GetComponent<DestroyingRocket>(), "gameSettings", settings);
            Make.Done(rocket);
            Action<RocketBoosterTile> rockets = t => Make.Set(t, "destroyingRocketPrefab", rocket.GetComponent<DestroyingRocket>());
            Action<LaserBoosterTile> laser = t =>
            {
                LaserActivateUpdate update = t.gameObject.AddComponent<LaserActivateUpdate>();
                Make.Set(update, "laserBoosterTile", t);
                Make.Set(t, "laserActivateUpdate", update);
            };
            Action<SquareUnkillableTile> square = t => Make.Set(t, "boxCollider", new[] { t.GetComponent<BoxCollider>() });
            const Kind boosterKind = Kind.Plain | Kind.Booster;
            const Kind laserKind = Kind.Trigger | Kind.Booster | Kind.Moves;
            const Kind itemKind = Kind.Trigger | Kind.Moves;

            return new List<BaseObstacleStructure>
            {
                Structure<QuadTile, BaseObstacleStructure>(ObstacleTypes.Quad1x1, Kind.Plain),
                Structure<QuadTile, BaseObstacleStructure>(ObstacleTypes.Quad2x2, Kind.Plain, Space(2, 2, 0, 0)),
                Structure<LineTile, BaseObstacleStructure>(ObstacleTypes.Line1x3, Kind.Plain, Space(3, 1, 0, 0)),
                Structure<LTile, BaseObstacleStructure>(ObstacleTypes.LBase, Kind.Plain, Space(3, 3, 0, 0, "100100111")),
                Structure<TTile, BaseObstacleStructure>(ObstacleTypes.TBase, Kind.Plain, Space(2, 3, 0, 1, "101110")),
                With(Structure<ZTile, BaseFlippedStructure>(ObstacleTypes.ZBaseFlip, Kind.Plain, Space(3, 2, 1, 0, "110011")), "isFlip", true),
                Structure<PlusTile, BaseObstacleStructure>(ObstacleTypes.Plus, Kind.Plain, Space(3, 3, 1, 1, "010111010")),
                With(Structure<HorizontRocketBooster, BaseBoosterStructure>(ObstacleTypes.RocketHorizontal, boosterKind, set: rockets), "boosterDirection", BoosterDirections.Horizontal),
                With(Structure<VerticalRocketBooster, BaseBoosterStructure>(ObstacleTypes.RocketVertical, boosterKind, set: rockets), "boosterDirection", BoosterDirections.Vertical),
                With(Structure<BothRocketBooster, BaseBoosterStructure>(ObstacleTypes.RocketBoth, boosterKind, set: rockets), "boosterDirection", BoosterDirections.Both),
                Structure<EnergyBallBoosterTile, BaseObstacleStructure>(ObstacleTypes.EnergyBall, boosterKind),
                With(Structure<LaserBoosterTile, BaseBoosterStructure>(ObstacleTypes.LaserHorizontal, laserKind, set: laser), "boosterDirection", BoosterDirections.Horizontal),
                With(Structure<LaserBoosterTile, BaseBoosterStructure>(ObstacleTypes.LaserVertical, laserKind, set: laser), "boosterDirection", BoosterDirections.Vertical),
                With(Structure<LaserBoosterTile, BaseBoosterStructure>(ObstacleTypes.LaserBoth, laserKind, set: laser), "boosterDirection", BoosterDirections.Both),
                With(Structure<BonusItemTile, BonusItemStructure>(ObstacleTypes.ItemPlusOne, itemKind), "bonusItemType", BonusItemTypes.BallPlusOne),
                With(Structure<BonusItemTile, BonusItemStructure>(ObstacleTypes.ItemDiamond, itemKind), "bonusItemType", BonusItemTypes.Diamond),
                Structure<UnkillableTile, BaseObstacleStructure>(ObstacleTypes.UnkillableTile, Kind.None),
                With(Structure<SquareUnkillableTile, UnkillableObstacleStructure>(ObstacleTypes.UnkillableTileSpinClockwise, Kind.None, set: square), "isRotating", true, "isClockwise", true),
                With(Structure<RotatingUnkillableTile, UnkillableObstacleStructure>(ObstacleTypes.UnkillableTriangleSpinClockwise, Kind.None), "unkillableTileType", UnkillableTileTypes.Triangle, "isRotating", true, "isClockwise", true),
            };
        }

        /// The settings asset of a type with its prefab: the tile (with its defence when it has one)
        /// and its colliders on one object in the tiles' layer.
        static S Structure<T, S>(ObstacleTypes type, Kind kind, FillingSpaceComponent space = null, Action<T> set = null)
            where T : BaseObstacleTile where S : BaseObstacleStructure
        {
            space = space ?? Space(1, 1, 0, 0);
            GameObject go = kind.HasFlag(Kind.Hp)
                ? Make.Prefab(type.ToString(), typeof(BoxCollider), typeof(T), typeof(TileHP))
                : Make.Prefab(type.ToString(), typeof(BoxCollider), typeof(T));
            go.layer = GameSceneBuilder.TileLayer;
            T tile = go.GetComponent<T>();
            Make.Set(tile, "tileCollider", go.GetComponent<BoxCollider>());
            int width = space.GetResolutionX, height = space.GetResolutionY;
            float centreX = (width - 1) / 2f, centreY = (height - 1) / 2f;
            go.transform.localPosition = new Vector3(centreX - space.XPivot, centreY - space.YPivot, 0f);
            if (!AllFilled(space))
            {
                // A shape: a collider on each cell it fills, and the picture over the whole box (a
                // full box sizes its picture and collider itself).
                SpriteRenderer renderer = Make.Child(go, "tileSpriteRenderer", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
                renderer.size = new Vector2(width, height);
                Make.Set(tile, "tileSpriteRenderer", renderer);
                BoxCollider collider = go.GetComponent<BoxCollider>();
                for (int row = 0; row < height; row++)
                    for (int column = 0; column < width; column++)
                        if (space.IsFilled(row, column))
                        {
                            collider = collider ?? go.AddComponent<BoxCollider>();
                            collider.center = new Vector3(column - centreX, centreY - row, 0f);
                            collider = null;
                        }
            }
            set?.Invoke(tile);
            Make.Done(go);

            S structure = ScriptableObject.CreateInstance<S>();
            Make.Set(structure, "obstacleType", type);
            Make.Set(structure, "prefab", tile);
            Make.Set(structure, "fillingSpaceComponent", space);
            Make.Set(structure, "isKillable", kind.HasFlag(Kind.Killable));
            Make.Set(structure, "isTrigger", kind.HasFlag(Kind.Trigger));
            Make.Set(structure, "isBooster", kind.HasFlag(Kind.Booster));
            Make.Set(structure, "isNeedToMove", kind.HasFlag(Kind.Moves));
            return structure;
        }

        static bool AllFilled(FillingSpaceComponent space)
        {
            for (int row = 0; row < space.GetResolutionY; row++)
                for (int column = 0; column < space.GetResolutionX; column++)
                    if (!space.IsFilled(row, column))
                        return false;
            return true;
        }

        /// A box of x by y cells, its pivot (column from the left, row from the bottom) and the cells
        /// it fills, row by row from the top (all when none are given).
        static FillingSpaceComponent Space(int x, int y, int pivotX, int pivotY, string rows = null)
        {
            var space = new FillingSpaceComponent();
            Make.Set(space, "resolutionX", x);
            Make.Set(space, "resolutionY", y);
            Make.Set(space, "xPivot", pivotX);
            Make.Set(space, "yPivot", pivotY);
            Make.Set(space, "blocks", rows == null ? new bool[0] : Array.ConvertAll(rows.ToCharArray(), c => c == '1'));
            return space;
        }

        /// Sets fields of the structure's own kind (name, value, ...).
        static S With<S>(S structure, params object[] fields) where S : BaseObstacleStructure
        {
            for (int i = 0; i < fields.Length; i += 2)
                Make.Set(structure, (string)fields[i], fields[i + 1]);
            return structure;
        }
    }
}

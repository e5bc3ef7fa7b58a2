// The boosters, played from the home screen: chosen before the level (energy ball, rockets), used in
// it (lightning, x2, move back), met on the board (rockets, energy ball, lasers, bonus items,
// unkillable, rotating and multi-cell tiles), unlocked at their level; then the rules they rest on.
using System;
using System.Linq;
using System.Reflection;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace DalnoRa.Tests
{
    public class BoosterTests : GameTest
    {
        /// The start popup of a level, after the first run's daily reward popup is closed.
        void OpenStart(int level, Action before = null)
        {
            StartGame();
            Type("tap OnCloseButtonPressed");
            Variables.LevelNeedPlay = level;
            before?.Invoke();
            Type("tap OnPlayBoosterButtonPressed");
        }

        void StartLevel(int level, Action before = null)
        {
            OpenStart(level, before);
            Type("tap OnPlayButtonPressed", "wait 2");
        }

        static GridCell[,] Cells => AppManager.gameManager.GridController.GridCells;

        static int Count(ObstacleTypes type) => Cells.Cast<GridCell>().Count(c => c.Tile != null && c.Tile.ObstacleType == type);

        static int Defence() => Cells.Cast<GridCell>().Where(c => c.Tile != null && c.Tile.IsKillable && !c.Tile.IsBooster).Sum(c => c.Tile.DefValue);

        static string Top() => Commands.OpenPopups(out _).Select(p => p.name.Replace("(Clone)", "")).LastOrDefault();

        [Fact]
        public void ChosenBoostersLeaveTheStockOnceAndStandOnTheBoard()
        {
            OpenStart(6, () =>
            {
                Variables.EnergyBallActivate = Variables.RocketHorizontalActivate = Variables.RocketVerticalActivate = true;
                Variables.EnergyBallTotal = Variables.RocketHorizontalTotal = Variables.RocketVerticalTotal = 1;
            });
            Type("tap EnergyBallButton", "tap RocketHorizontalButton", "tap RocketVerticalButton", "tap OnPlayButtonPressed", "wait 2", "show");
            Assert.True(Logged("boosters: EnergyBall 0  RocketHorizontal 0  RocketVertical 0"));
            // Level 6 holds one of each; the chosen ones stand in its lower Quad1x1 cells.
            Assert.Equal(2, Count(ObstacleTypes.EnergyBall));
            Assert.Equal(2, Count(ObstacleTypes.RocketHorizontal));
            Assert.Equal(2, Count(ObstacleTypes.RocketVertical));

            // A replay from the end popup loads the level again: nothing more is taken or placed.
            DalnoRa.Game.Scenes.GameScene.Instance.OpenLosePopup();
            Type("tap OnReplayButtonPressed", "wait 3");
            Assert.Equal(0, Variables.EnergyBallTotal);
            Assert.Equal(1, Count(ObstacleTypes.EnergyBall));
        }

        [Fact]
        public void LockedAndEmptyStartBoostersOpenTheNoticeAndTheShop()
        {
            OpenStart(1);
            Type("tap EnergyBallButton");
            Assert.Equal("NotActiveBoosterPopup", Top());
            Variables.EnergyBallActivate = true;
            Type("tap OnCloseButtonPressed", "tap EnergyBallButton");
            Assert.Equal("BuyBoostersPopup", Top());
            Type("tap OnBuyButtonPressed");
            Assert.Equal("BuyCoinsPopup", Top());
            Assert.Equal(0, Variables.EnergyBallTotal);
            Assert.Equal(300, Variables.TotalCoins);

            Variables.TotalCoins = 1000;
            Type("tap OnCloseButtonPressed", "tap EnergyBallButton", "tap OnBuyButtonPressed");
            Assert.Equal("StartGamePopup", Top());
            Assert.Equal(3, Variables.EnergyBallTotal);
            Assert.Equal(500, Variables.TotalCoins);
            Type("tap EnergyBallButton");
            Assert.True(PuzzleMatchManager.instance.EnergyBall);
        }

        [Fact]
        public void LightningLockedEmptyThenUsedTakesItsShareOfTheDefence()
        {
            StartLevel(8);
            Type("tap Lightning");
            Assert.Equal("NotActiveBoosterPopup", Top());
            Variables.LightningActivate = true;
            Variables.TotalCoins = 3000;
            Type("tap OnCloseButtonPressed", "tap Lightning", "tap OnBuyButtonPressed");
            Assert.Equal(3, Variables.LightningTotal);
            int before = Defence();
            Type("tap Lightning");
            Assert.Equal(2, Variables.LightningTotal);
            Assert.Equal(before - (int)(before * 0.3f), Defence());
        }

        [Fact]
        public void LightningOnABoardWithNoPlainTileTakesNothing()
        {
            StartLevel(6, () => { Variables.LightningActivate = true; Variables.LightningTotal = 1; });
            foreach (GridCell cell in Cells)
                if (cell.Tile != null && cell.Tile.IsKillable && !cell.Tile.IsBooster)
                    cell.Tile.ApplyDamage(cell.Tile.DefValue);
            Engine.Step();
            int[] before = Cells.Cast<GridCell>().Where(c => c.Tile != null).Select(c => c.Tile.DefValue).ToArray();
            Assert.NotEmpty(before);
            Type("tap Lightning");
            Assert.Equal(before, Cells.Cast<GridCell>().Where(c => c.Tile != null).Select(c => c.Tile.DefValue).ToArray());
        }

        [Fact]
        public void X2DoublesTheVolley()
        {
            StartLevel(1, () => { Variables.x2Activate = true; Variables.x2Total = 1; });
            Type("tap x2", "touch 562.5 1500", "up", "wait 4", "show");
            Assert.Equal(0, Variables.x2Total);
            // Twenty balls break the tile of defence 20 that ten only halve.
            Assert.True(Logged("row 3: 1:Quad1x1:5 5:Quad1x1:5"));
        }

        [Fact]
        public void MoveBackRestoresTheDefenceBeforeTheShotButNotTilesTheLightningBroke()
        {
            StartLevel(1, () =>
            {
                Variables.BackActivate = Variables.LightningActivate = true;
                Variables.BackTotal = Variables.LightningTotal = 1;
            });
            // The lightning's share is 1 or 2 a tile: it breaks the tiles left at 1 and 2 and takes
            // the 20 to 18.
            Cells[0, 1].Tile.ApplyDamage(3);
            Engine.Step();
            Type("tap Lightning", "touch 562.5 1500", "up", "wait 0.5");
            Assert.True(Cells[2, 3].Tile.DefValue < 18);
            Type("tap back", "wait 1");
            Assert.Equal(0, Variables.BackTotal);
            Assert.Equal(18, Cells[2, 3].Tile.DefValue);
            Assert.Null(Cells[0, 1].Tile);
            Assert.Null(Cells[1, 4].Tile);
            Assert.Equal(0, AppManager.gameManager.CurrentMovesCount);
            Assert.Empty(UnityEngine.Object.FindObjectOfType<BallsObjectPool>().m_usedList);
        }

        [Fact]
        public void RocketsAndTheEnergyBallBreakTheirLinesAndNeighbours()
        {
            StartLevel(6, () => { Variables.BackActivate = true; Variables.BackTotal = 1; });
            // The straight shot breaks the both-ways rocket: its row and column go, the energy ball
            // on its row and the horizontal rocket on its column go with theirs. A move back takes
            // the rockets and the blast's effect away with the shot.
            Type("touch 562.5 1500", "up", "wait 0.8");
            Assert.True(GridController.rocketsSky > 0);
            Assert.Single(UnityEngine.Object.FindObjectsOfType<StopEffectsOnMoveBack>());
            Type("tap back", "wait 1");
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<StopEffectsOnMoveBack>());
            Assert.Equal(0, GridController.rocketsSky);
            Assert.Equal(1, Count(ObstacleTypes.RocketBoth));
            Type("touch 562.5 1500", "up", "wait 5");
            Assert.Equal(0, Count(ObstacleTypes.RocketBoth) + Count(ObstacleTypes.EnergyBall) + Count(ObstacleTypes.RocketHorizontal));
            Assert.Equal(new[] { 4, 5, 6 }, Enumerable.Range(0, 7).Where(j => Cells[3, j].Tile != null));
            Assert.True(Enumerable.Range(0, 7).All(j => Cells[2, j].Tile == null));

            // The vertical rocket, broken in a round: the round's end waits until its rockets have flown.
            BallsSpawner spawner = AppManager.gameManager.BallsSpawner;
            spawner.RoundState = RoundStates.Start;
            Cells[3, 5].Tile.ApplyDamage(3);
            Engine.Step();
            Assert.Equal(2, GridController.rocketsSky);
            BaseObstacleTile top = Cells[1, 0].Tile;
            spawner.RoundState = RoundStates.End;
            Engine.RunSeconds(0.1f);
            Assert.Same(top, Cells[1, 0].Tile);
            Engine.RunSeconds(2f);
            Assert.Equal(0, GridController.rocketsSky);
            Assert.Same(top, Cells[2, 0].Tile);
            Assert.True(Enumerable.Range(0, 9).All(i => Cells[i, 5].Tile == null));
        }

        [Fact]
        public void LasersBonusItemsAndUnkillableTiles()
        {
            // The diamond turns the balls by a random draw: a known one.
            UnityEngine.Random.InitState(0);
            StartLevel(7);
            BaseObstacleTile unkillable = Cells[2, 0].Tile, spinning = Cells[2, 6].Tile;
            Type("touch 562.5 1500", "up", "wait 5");
            // The lasers emptied their rows (1 and 3, now 2 and 4) and are gone; the +1 ball was taken.
            Assert.Equal(0, Count(ObstacleTypes.LaserHorizontal) + Count(ObstacleTypes.LaserVertical) + Count(ObstacleTypes.LaserBoth));
            Assert.Equal(10, Count(ObstacleTypes.Quad1x1));
            Assert.Equal(0, Count(ObstacleTypes.ItemPlusOne));
            Assert.Equal(11, typeof(BallsSpawner).GetField("ballsCount", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppManager.gameManager.BallsSpawner));
            // Unkillable tiles stay where they stand; the rotating one turns.
            Assert.Same(unkillable, Cells[2, 0].Tile);
            Assert.Same(spinning, Cells[2, 6].Tile);
            Assert.NotEqual(Quaternion.identity, spinning.transform.localRotation);

            // A diamond turns the balls that pass it and goes when the grid has moved.
            Vector3 diamond = Camera.main.WorldToScreenPoint(Cells[5, 1].Tile.transform.position);
            Type(FormattableString.Invariant($"touch {diamond.x} {diamond.y}"), "up", "wait 6");
            Assert.Equal(0, Count(ObstacleTypes.ItemDiamond));
        }

        [Fact]
        public void AMultiCellTileFillsItsShapeAndAHitOnAnyCellIsItsOwn()
        {
            StartLevel(8);
            Assert.Equal(CellTypes.Root, Cells[1, 1].CellType);
            Assert.Equal(CellTypes.Child, Cells[0, 1].CellType);
            Assert.Equal(CellTypes.Clear, Cells[0, 0].CellType);
            Assert.Equal(CellTypes.Child, Cells[2, 6].CellType);
            Cells[0, 1].OneHitTileParent();
            Engine.Step();
            Assert.Equal(5, Cells[1, 1].Tile.DefValue);

            // The straight shot meets the Z and then the L's long arm, and breaks both.
            Type("touch 562.5 1500", "up", "wait 6");
            Assert.Equal(0, Count(ObstacleTypes.ZBaseFlip) + Count(ObstacleTypes.LBase));
            Assert.Equal(4, Count(ObstacleTypes.Plus) + Count(ObstacleTypes.Quad2x2) + Count(ObstacleTypes.TBase) + Count(ObstacleTypes.Line1x3));
        }

        [Fact]
        public void ABoosterOpensAtItsLevelWithItsFreeAmount()
        {
            StartLevel(7);
            Assert.Equal("BoosterOpenPopup", Top());
            Type("tap OnBuyButtonPressed");
            Assert.Null(Top());
            Assert.True(Variables.BackActivate);
            Assert.Equal(Variables.AmountFreeBooster, Variables.BackTotal);
        }

        [Fact]
        public void AChosenBoosterWithNoCellToStandInGoesBackToTheStock()
        {
            OpenStart(1, () => { Variables.EnergyBallActivate = true; Variables.EnergyBallTotal = 1; });
            Type("tap EnergyBallButton", "tap OnPlayButtonPressed", "wait 2");
            Assert.Equal(0, Count(ObstacleTypes.EnergyBall));
            Assert.Equal(1, Variables.EnergyBallTotal);
        }
    }
}

// The game scene's board, played from the home screen: a level starts with its tiles, a shot lowers
// the tiles' defence, the balls come home, the grid moves down and the moves count falls; then the
// rules these rest on (the aim limit, a tile broken at 0, the borders' bounce).
using System;
using System.Linq;
using System.Reflection;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace DalnoRa.Tests
{
    /// <summary>
    /// Each test starts the game with GameTest's StartGame, drives it with Type command strings,
    /// and checks the board through Cells and the log through Logged.
    /// </summary>
    public class BoardTests : GameTest
    {
        /// Level 1 open, after the first run's daily reward popup is closed.
        void StartLevel()
        {
            StartGame();
            // The close tap comes first because the daily reward popup is on top after the first
            // start; the wait gives the game scene time to open before a test touches the board.
            Type("tap OnCloseButtonPressed", "tap OnPlayBoosterButtonPressed", "tap OnPlayButtonPressed", "wait 2");
        }

        /// <summary>
        /// The grid is read again on every use. It is indexed [row, column] with row 0 at the top:
        /// after the grid moves down, the slider test finds the [0,1] tile at [1,1].
        /// </summary>
        static GridCell[,] Cells => AppManager.gameManager.GridController.GridCells;

        /// The screen point at this angle from straight up, seen from the ball spawner.
        static string Aim(float degrees)
        {
            // The spawner's screen point is the centre, and the target is 500 pixels away from it.
            // For example, 0 degrees gives (x, y + 500), and -81 gives about (x - 493.8, y +
            // 78.2), low and to the left.
            Vector3 from = Camera.main.WorldToScreenPoint(AppManager.gameManager.BallsSpawner.CurrentSpawnerPosition);
            float radians = degrees * Mathf.Deg2Rad;
            // Invariant formatting writes the coordinates with a dot as the decimal mark under any
            // current culture, including the de-DE one that HomeMetaTests sets.
            return FormattableString.Invariant($"{from.x + 500 * Mathf.Sin(radians)} {from.y + 500 * Mathf.Cos(radians)}");
        }

        [Fact]
        public void LevelStartsWithItsTilesFromTheData()
        {
            StartLevel();
            Type("show");
            Assert.True(Logged("scene: GameScene"));
            Assert.True(Logged("moves left: 10 of 10  balls in play: 0"));
            // Each entry reads column:type:defence, so row 0 holds five tiles, in columns 1 to 5,
            // each with defence 4.
            Assert.True(Logged("row 0: 1:Quad1x1:4 2:Quad1x1:4 3:Quad1x1:4 4:Quad1x1:4 5:Quad1x1:4"));
            Assert.True(Logged("row 2: 1:Quad1x1:5 3:Quad1x1:20 5:Quad1x1:5"));
        }

        [Fact]
        public void ATileSetUpSwellsFromItsOwnSize()
        {
            StartLevel();
            // This is a fresh tile from the pool, of the same obstacle type as the board's [0,1]
            // tile. The private fields underTile and sizeBase are read by reflection, so renaming
            // either of them breaks this test.
            BaseObstacleTile tile = Pool.Instance.Get(Cells[0, 1].Tile.ObstacleType, 4);
            var under = (SpriteRenderer)typeof(BaseObstacleTile).GetField("underTile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tile);
            var size = (Vector2)tile.GetType().GetField("sizeBase", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tile);
            Assert.True(size.x > 0);
            for (int i = 0; i < 10; i++)
            {
                Engine.Step();
                // The check runs on each of ten frames: the under sprite must never be narrower
                // than the base size, allowing 0.001 for float error.
                Assert.True(under.size.x >= size.x - 0.001f, $"{under.size.x} < {size.x}");
            }
        }

        [Fact]
        public void AnAimClearedAndShownAgainAtOnceStaysShown()
        {
            StartLevel();
            Type("touch 562.5 1500", "drag 562.5 1400");
            PreviewDrawer drawer = AppManager.gameManager.BallsSpawner.PreviewDrawer;
            // The touch and the downward drag draw the aim's preview dots, and their count is the
            // baseline for the check below.
            int dots = drawer.gameObject.GetComponentsInChildren<PreviewBall>().Length;
            Assert.True(dots > 0);
            // As the tutorial redraws its path.
            drawer.ClearPreview();
            drawer.AppearPreview();
            Type("wait 1");
            // One second later the count must be the same, so the clear and the reappearance,
            // called in the same frame, must not leave the dots removed.
            Assert.Equal(dots, drawer.gameObject.GetComponentsInChildren<PreviewBall>().Length);
        }

        [Fact]
        public void ShotStraightUpLowersTheDefenceOfTheTileItMeetsAndTheBallsComeHome()
        {
            StartLevel();
            Type("touch 562.5 1500", "up", "wait 0.5");
            // Balls are still listed as used half a second after the release, so the shot is in
            // flight.
            Assert.NotEmpty(UnityEngine.Object.FindObjectOfType<BallsObjectPool>().m_usedList);
            Type("wait 3", "show");
            Assert.True(Logged("balls in play: 0"));
            // The row-2 tiles of the start now sit in row 3, so the grid moved down one row. The
            // middle tile fell from 20 to 10, and the side tiles kept their defence of 5.
            Assert.True(Logged("row 3: 1:Quad1x1:5 3:Quad1x1:10 5:Quad1x1:5"));
        }

        [Fact]
        public void AfterAShotWithTheSliderTheGridMovesDownAndTheMovesCountFalls()
        {
            StartLevel();
            BaseObstacleTile top = Cells[0, 1].Tile;
            Type("touch 562.5 300", "drag 600 300", "slide controlSlider 0.3", "up", "wait 0.5");
            // MovesCountMax minus CurrentMovesCount gives the moves left, 10 - 1 = 9, so
            // CurrentMovesCount counts the moves made.
            Assert.Equal(9, AppManager.gameManager.MovesCountMax - AppManager.gameManager.CurrentMovesCount);
            Type("wait 4", "show");
            Assert.True(Logged("Moves 9"));
            // The same tile object is one row lower, and every column from 0 to 6 of the top row
            // is now empty.
            Assert.Same(top, Cells[1, 1].Tile);
            for (int j = 0; j < 7; j++)
                Assert.Null(Cells[0, j].Tile);
        }

        [Fact]
        public void LandedBallsHitNothingWhileTheGridMovesDown()
        {
            StartGame();
            DalnoRa.Core.Variables.LevelNeedPlay = 5;
            // The large coin balance lets the OnBuyButtonPressed tap between the two volleys go
            // through.
            DalnoRa.Core.Variables.TotalCoins = 10000;
            Type("tap OnCloseButtonPressed", "tap OnPlayBoosterButtonPressed", "tap OnPlayButtonPressed", "wait 2",
                "touch 562.5 1500", "up", "wait 4", "tap OnBuyButtonPressed", "wait 1", "touch 562.5 1500", "up", "wait 4");
            // Two volleys of three balls took the middle tile to 44; it then slid into the bottom
            // row, just above where the balls landed.
            Assert.Equal(44, Cells[6, 2].Tile.DefValue);
        }

        [Fact]
        public void RecallBringsTheBallsHomeAtOnceAndEndsTheRound()
        {
            StartLevel();
            Type("touch 562.5 1500", "up", "wait 0.3");
            BallsObjectPool balls = UnityEngine.Object.FindObjectOfType<BallsObjectPool>();
            Assert.NotEmpty(balls.m_usedList);
            Type("tap ballsHomeButton", "wait 0.3");
            Assert.Empty(balls.m_usedList);
            // A tile at [1,1] only 0.3 seconds in shows that the grid has already moved down, as
            // it does at the end of a full round in the slider test.
            Assert.NotNull(Cells[1, 1].Tile);
        }

        [Fact]
        public void AnAimFlatterThanMinAngleFromTheSideIsNotTakenASteeperOneIs()
        {
            StartLevel();
            Type("touch " + Aim(-81), "up", "wait 0.5");
            // A shot 81 degrees from straight up, which is 9 degrees above the horizontal, is not
            // taken, so no move is counted.
            Assert.Equal(0, AppManager.gameManager.CurrentMovesCount);
            Type("touch " + Aim(-79), "up", "wait 0.5");
            // A shot 79 degrees from straight up, 11 degrees above the horizontal, is taken, so
            // the limit lies between these two angles.
            Assert.Equal(1, AppManager.gameManager.CurrentMovesCount);
        }

        [Fact]
        public void ATileBreaksAtZeroDefenceAndItsCellIsCleared()
        {
            StartLevel();
            BaseObstacleTile tile = Cells[2, 1].Tile;
            // Row 2, column 1 starts with defence 5 (see the first test's log), so 4 damage leaves
            // 1, and after the frame the tile is still in its cell.
            tile.ApplyDamage(4);
            Engine.Step();
            Assert.Equal(1, tile.DefValue);
            Assert.Same(tile, Cells[2, 1].Tile);

            // One more hit takes the tile to 0. After the frame the cell is empty and marked
            // Clear, and the tile's object is inactive.
            tile.OneHitTile(GridController.WhereKick.None);
            Engine.Step();
            Assert.Equal(0, tile.DefValue);
            Assert.Null(Cells[2, 1].Tile);
            Assert.Equal(CellTypes.Clear, Cells[2, 1].CellType);
            Assert.False(tile.gameObject.activeInHierarchy);
        }

        [Fact]
        public void ABallBouncesOffTheSideBorderAndLandsOnTheBottomOne()
        {
            StartLevel();
            BallsObjectPool pool = UnityEngine.Object.FindObjectOfType<BallsObjectPool>();
            Ball ball = pool.Get();
            bool landed = false;
            // The despawn event is the landing signal; it is subscribed before the run so the test
            // catches it.
            ball.OnNeedDespawn += b => landed = true;
            BallData data = ball.GetComponent<BallData>();
            data.data.Transform = new Vector3(-5f, -6f, 0f);
            // The ball starts left of centre and low, moving mostly left and a little down, so it
            // meets the side border first.
            data.data.Direction = new Vector3(-100f, -10f, 0f);
            // The flag is set by hand because no shot is fired in this test.
            PhysicsBalls.physicsBalls = true;
            Engine.RunSeconds(0.3f);
            // After 15 frames (0.3 / 0.02) the x direction has turned positive and the ball is
            // right of the left bound, so it bounced.
            Assert.True(data.data.Direction.x > 0);
            Assert.True(ball.transform.position.x > GridController.GridBounds.leftBound.x);
            Engine.RunSeconds(3f);
            Assert.True(landed);
            Assert.True(ball.isYminToDestroy);
        }
    }
}

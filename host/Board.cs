// The start program's touch commands: one finger on the screen, as the pointer handlers of
// the board see it. On the game screen a touch below the board's bottom border is on the aiming
// slider's handle: its drag begin and end go to HandleEventTranslator, as the handle's event trigger
// sends them (`slide` moves the slider's value); any other touch is on the board's
// CanvasEventTranslator. Show prints the board for `show`.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Headless;

namespace DalnoRa.Host
{
    public static class Board
    {
        static Vector2 last;
        static GameObject target;
        static bool dragging;

        public static void Touch(string kind, Vector2? at)
        {
            if (at.HasValue)
                last = at.Value;
            if (kind == "touch")
            {
                target = Target(last);
                dragging = false;
            }
            if (target != null)
            {
                HandleEventTranslator handle = target.GetComponent<HandleEventTranslator>();
                if (handle == null)
                    PointerInput.Pointer(target, kind == "touch" ? "down" : kind, last);
                else if (kind == "drag" && !dragging)
                    handle.OnBeginDrag();
                else if (kind == "up" && dragging)
                    handle.OnEndDrag();
                dragging = kind == "drag" || (dragging && kind != "up");
            }
            Engine.Step();
        }

        /// The slider's handle for a touch below the board's bottom border, else the board (none
        /// off the game screen).
        static GameObject Target(Vector2 at)
        {
            CanvasEventTranslator board = Object.FindObjectOfType<CanvasEventTranslator>();
            if (board == null)
                return null;
            HandleEventTranslator handle = Object.FindObjectOfType<HandleEventTranslator>();
            if (handle != null && at.y < Camera.main.WorldToScreenPoint(GridController.GridBounds.bottomBound).y)
                return handle.gameObject;
            return board.gameObject;
        }

        /// The moves left and the balls in play, then each row that holds tiles, as
        /// column:type:defence for each tile standing in it.
        public static void Show()
        {
            GameManager game = AppManager.gameManager;
            if (game == null || game.GridController.GridCells == null)
                return;
            BallsObjectPool balls = Object.FindObjectOfType<BallsObjectPool>();
            Debug.Log("moves left: " + (game.MovesCountMax - game.CurrentMovesCount) + " of " + game.MovesCountMax
                + "  balls in play: " + (balls == null ? 0 : balls.m_usedList.Count));
            GridCell[,] cells = game.GridController.GridCells;
            for (int i = 0; i < cells.GetLength(0); i++)
            {
                var tiles = new List<string>();
                for (int j = 0; j < cells.GetLength(1); j++)
                    if (cells[i, j].Tile != null)
                        tiles.Add(j + ":" + cells[i, j].Tile.ObstacleType + ":" + cells[i, j].Tile.DefValue);
                if (tiles.Count > 0)
                    Debug.Log("  row " + i + ": " + string.Join(" ", tiles));
            }
        }
    }
}

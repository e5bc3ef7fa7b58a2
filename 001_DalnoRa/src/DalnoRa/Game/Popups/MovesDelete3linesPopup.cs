using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup is shown when the player runs out of moves or the tiles reach the bottom line; it
    /// keeps the scene to continue and the way the player got here.
    /// </summary>
    public class MovesDelete3linesPopup : Popup
    {
        private GameScene gameScene;
        private RebirthType rebirthType;

        public void SetGameScene(GameScene gameScene, RebirthType type)
        {
            this.gameScene = gameScene;
            rebirthType = type;
        }
    }
}

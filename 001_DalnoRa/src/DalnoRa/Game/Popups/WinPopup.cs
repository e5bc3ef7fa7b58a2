namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// This popup is shown when the player completes a level; it keeps the coins the level earned.
    /// </summary>
    public class WinPopup : EndGamePopup
    {
        private int score;

        public void SetScore(int score)
        {
            this.score = score;
        }
    }
}

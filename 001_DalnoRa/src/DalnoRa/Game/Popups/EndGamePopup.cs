using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;

namespace DalnoRa.Game.Popups
{
    /// <summary>
    /// The base of the popups shown at the end of a level. It keeps the level's figures for the
    /// analytics; a lost level (any death type but not) costs one life when the popup opens. Exit
    /// goes home; replay plays the level to play, unless no life is left or every level is passed:
    /// then the home screen opens the popup that says so.
    /// </summary>
    public class EndGamePopup : Popup
    {
        protected int Level;
        protected bool EnergyBall;
        protected bool RocketHorizontal;
        protected bool RocketVertical;
        protected TypeDeath typeDeath = TypeDeath.not;
        protected int MovesAdd;
        protected int BombAdd;
        protected int Lightning;
        protected int x2;
        protected int Back;
        protected int Time;
        protected int _Moves;
        protected int LevelDifficulty;

        public override void Start()
        {
            base.Start();
            if (typeDeath != TypeDeath.not)
            {
                PuzzleMatchManager.instance.livesSystem.RemoveLife();
            }
        }

        public void SetLevel(int level)
        {
            Level = level;
        }

        /// <summary>
        /// movesLevel is the level's move budget, each of the movesAdd continues added
        /// NumExtraMoves to it, and moves is what was left of it, so _Moves keeps the moves used.
        /// </summary>
        public void SetValuesAnalytics(int level, bool energyBall, bool rocketHorizontal, bool rocketVertical, int movesLevel,
            int movesAdd, int moves, int bombAdd, int lightning, int x2Add, int back, int time, TypeDeath death, int levelDifficulty)
        {
            Level = level;
            EnergyBall = energyBall;
            RocketHorizontal = rocketHorizontal;
            RocketVertical = rocketVertical;
            _Moves = movesLevel + movesAdd * Variables.NumExtraMoves - moves;
            MovesAdd = movesAdd;
            BombAdd = bombAdd;
            Lightning = lightning;
            x2 = x2Add;
            Back = back;
            Time = time;
            typeDeath = death;
            LevelDifficulty = levelDifficulty;
        }

        public virtual void OnExitButtonPressed()
        {
            Close(true);
            Transition.LoadLevel("HomeScene", 1.0f, Color.black);
        }

        public virtual void OnReplayButtonPressed()
        {
            Close(true);
            var puzzleMatchManager = PuzzleMatchManager.instance;
            // The boosters chosen before the level were spent with it: the next start has none.
            puzzleMatchManager.EnergyBall = false;
            puzzleMatchManager.RocketHorizontal = false;
            puzzleMatchManager.RocketVertical = false;
            puzzleMatchManager.notLife = Variables.TotalLives == 0;
            puzzleMatchManager.notLevel = Variables.LevelNeedPlay > puzzleMatchManager.levelAmount;
            Transition.LoadLevel(puzzleMatchManager.notLife || puzzleMatchManager.notLevel ? "HomeScene" : "GameScene", 1.0f, Color.black);
        }
    }
}

/*
 * Holds the player's score and turns a finished level into a coin reward, which is credited to the
 * safe, coin and rating totals. Reset clears only score, which Score leaves unchanged.
 */
using System;
using DalnoRa.Core;
using Unity.Mathematics;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// This class represents the state of the game.
    /// </summary>
    public class GameState
    {
        // Current player score.
        public int score;

        private int initialPoints;
        private int movesPoints;

        /// <summary>
        /// Resets the state of the game to the initial values.
        /// </summary>
        public void Reset()
        {
            score = 0;
        }

        /// <summary>
        /// levelDifficulty is 1-based. Example: base 10, move bonus 2, 5 moves left, difficulty
        /// coefficient 1.5 and time coefficient 1.0 give (10 + 5*2) * 1.5 * 1.0 = 30 coins.
        /// </summary>
        public int Score(int movesLeft, int time, int levelDifficulty)
        {
            initialPoints = Variables.BaseCoins;
            movesPoints = Variables.BaseCoinsMoves;
            
            var coins = initialPoints;

            // Difficulty 1, or no moves left, earns no move bonus.
            if (levelDifficulty != 1 && movesLeft > 0)
            {
                coins += (movesLeft * movesPoints);
            }
                    
            var coinCount = Mathf.RoundToInt(coins * PuzzleMatchManager.instance.gameConfig.coefficient_levelDifficulty[levelDifficulty - 1] * coefficient_time(levelDifficulty,time));;
            
            PuzzleMatchManager.instance.safeSystem.AddCoins(coinCount);
            PuzzleMatchManager.instance.coinsSystem.BuyCoins(coinCount);
            Variables.RatingPoints += coinCount;
            
            return coinCount;
        }

        /// <summary>
        /// Clamps the time to the config's [min, max] row and interpolates linearly from 1.3 at min
        /// to 0.7 at max, so smaller times pay more; e.g. min 60, max 180 and time 120 give 1.3 +
        /// 0.5 * -0.6 = 1.0.
        /// </summary>
        public float coefficient_time(int levelDifficulty, int x)
        {
            int max = PuzzleMatchManager.instance.gameConfig.coefficient_time[levelDifficulty-1][1];
            int min = PuzzleMatchManager.instance.gameConfig.coefficient_time[levelDifficulty-1][0];
            float coefficientFirst = 1.3f;
            float coefficientLast = 0.7f;
            if (x > max) { x = max; }
            if (x < min) { x = min; } //если выходим за диапазоны max и min то принимаем граничное значения

            float diffX = x - min;
            float diffQ = max - min;
            float coef2 = coefficientLast - coefficientFirst;
    
            return coefficientFirst + (diffX / diffQ) * coef2;
        }
    }
}

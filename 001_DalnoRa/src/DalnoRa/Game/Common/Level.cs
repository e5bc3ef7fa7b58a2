using DalnoRa.Core;
using Unity.Mathematics;
using UnityEngine;

namespace DalnoRa.Game.Common
{
    /// <summary>
    ///  This clas is made for set tiles in Game
    /// </summary>
    public class Level
    {
        /// <summary>
        /// Both arrays hold two values: index 0 is min and index 1 is max.
        /// </summary>
        public int ballCount;
        
        public int levelDifficulty;
        
        public int[] movesLevelDifficulty; //min max

        public int[] timeLevelDifficulty; //min max
        
        //[0] = min [1] = max
        
        public int cell; //cell count
        //размер поля
        
        public int[][][] tiles;
        //номер гравитации и количество комбинаций шаров для каждой из них == шар TileType - 1
        
        
        public TypeTile typeTile;
        
        
    }
}

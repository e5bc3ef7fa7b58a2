/*
 * Serializable record pairing a reward's sprite with its quantity and type.
 */
using UnityEngine;

namespace GarvaVex
{
    [System.Serializable]
    public class RewardItem
    {
        public Sprite rewardSprite;
        public int rewardQuantity;
        public RewardType rewardType;
    }
}

using System;
using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// This class models the coins system of the game: it changes the saved total and tells the
    /// subscribers the new amount.
    /// </summary>
    public class CoinsSystem : MonoBehaviour
    {
        private Action<int> onCoinsUpdated;

        public void BuyCoins(int amount)
        {
            Variables.TotalCoins += amount;
            onCoinsUpdated?.Invoke(Variables.TotalCoins);
        }

        public void SpendCoins(int amount)
        {
            Variables.TotalCoins -= amount;
            onCoinsUpdated?.Invoke(Variables.TotalCoins);
        }

        public bool AvailableCoins(int amount)
        {
            return Variables.TotalCoins >= amount;
        }

        public void Subscribe(Action<int> callback)
        {
            onCoinsUpdated += callback;
        }

        public void Unsubscribe(Action<int> callback)
        {
            onCoinsUpdated -= callback;
        }
    }
}

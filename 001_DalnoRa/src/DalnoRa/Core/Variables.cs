using DalnoRa.Game.Common;
using UnityEngine;
using System;
using System.Globalization;

namespace DalnoRa.Core
{
    /// <summary>
    /// This class contains the variables that are stored using PlayerPrefsX. Every one of them has a default value.
    /// </summary>
    public class Variables : MonoBehaviour
    {
        /// <summary>
        /// Initializes the ZPlayerPrefs class.
        /// </summary>
        private void Awake()
        {
            // Every property in this class reads or writes through ZPlayerPrefs, and all of them
            // are static. Any access from an object whose Awake runs before this one happens ahead
            // of ZPlayerPrefs.Initialize. PuzzleMatchManager.instance and its gameConfig must
            // already exist at this point, or this line throws a NullReferenceException.
            ZPlayerPrefs.Initialize(PuzzleMatchManager.instance.gameConfig.log);
        }

        // Number of coins. By default is FirstCoinsDefault.
        private static int FirstCoinsDefault = 300;
        /// <summary>
        /// The key is "num_coins", not the property name. Renaming the string orphans every saved
        /// balance, and the same holds for every key in this class. A fresh install reads 0 here,
        /// not FirstCoinsDefault. The setter stores any int it is given, negative ones included,
        /// and nothing clamps the balance.
        /// </summary>
        public static int TotalCoins
        {
            get { return ZPlayerPrefs.GetInt("num_coins", 0); }
            set
            {
                // Each assignment writes and then saves at once, so "TotalCoins += n" costs a
                // read, a write and a save. Many increments in a loop each pay for their own save.
                // Adding the total first and assigning once costs a single save.
                ZPlayerPrefs.SetInt("num_coins", value);
                ZPlayerPrefs.Save();
            }
        }
        /// <summary>
        /// FirstCoins is a separate key from num_coins. Reading it never changes TotalCoins, so the
        /// 300 reaches the balance only if other code adds it there.
        /// </summary>
        public static int FirstCoins
        {
            get { return ZPlayerPrefs.GetInt("FirstCoins", FirstCoinsDefault); }
            set
            {
                ZPlayerPrefs.SetInt("FirstCoins", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available lives. By default is MaxLivesDefault.
        private static int MaxLivesDefault = 20;
        /// <summary>
        /// Reads 0 lives on a fresh install, not MaxLives. Any starting stock has to be written
        /// explicitly.
        /// </summary>
        public static int TotalLives
        {
            get { return ZPlayerPrefs.GetInt("num_lives", 0); }
            set
            {
                ZPlayerPrefs.SetInt("num_lives", value);
                ZPlayerPrefs.Save();
            }
        }
        public static int MaxLives
        {
            get { return ZPlayerPrefs.GetInt("MaxLives", MaxLivesDefault); }
            set
            {
                ZPlayerPrefs.SetInt("MaxLives", value);
                ZPlayerPrefs.Save();
            }
        }
        // Time in seconds to get a new life. By default is TimeToNextLifeDefault.
        private static int TimeToNextLifeDefault = 420;
        /// <summary>
        /// The value is in seconds, so 420 means 7 minutes per life. At one life per interval,
        /// refilling from 0 to the default MaxLives of 20 takes 20 × 420 = 8400 s, which is 2 h 20
        /// min.
        /// </summary>
        public static int TimeToNextLife
        {
            get { return ZPlayerPrefs.GetInt("TimeToNextLife", TimeToNextLifeDefault); }
            set
            {
                ZPlayerPrefs.SetInt("TimeToNextLife", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for refilling lives. By default is LivesRefillCostDefault.
        private static int LivesRefillCostDefault = 900;
        public static int LivesRefillCost
        {
            // The key starts with a lowercase "l" ("livesRefillCost"), unlike the property. Both
            // the getter and the setter must keep that exact spelling.
            get { return ZPlayerPrefs.GetInt("livesRefillCost", LivesRefillCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("livesRefillCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // The time when Next Life is received.
        public static string NextLifeTime
        {
            // The time is stored as DateTime.ToBinary() written out as a decimal string, so it has
            // to be read back with long.Parse and DateTime.FromBinary, not DateTime.Parse. While
            // the key is unset, the default is built from DateTime.Now at the moment of the read,
            // so it moves forward on every read until something is saved.
            get { return ZPlayerPrefs.GetString("next_life_time", DateTime.Now.ToBinary().ToString()); }
            set
            {
                ZPlayerPrefs.SetString("next_life_time", value);
                ZPlayerPrefs.Save();
            }
        }
        // VIP purchased or not.
        public static bool VipBuyStatus
        {
            // Bool flags here are written through PlayerPrefsX rather than ZPlayerPrefs. The
            // setter still flushes with ZPlayerPrefs.Save, as every bool setter in this class
            // does.
            get { return PlayerPrefsX.GetBool("VipBuyStatus", false); }
            set
            {
                PlayerPrefsX.SetBool("VipBuyStatus", value);
                ZPlayerPrefs.Save();
            }
        }
        // Shown or not hidden VIP .
        public static bool VipBuyStatusSee
        {
            get { return PlayerPrefsX.GetBool("VipBuyStatusSee", false); }
            set
            {
                PlayerPrefsX.SetBool("VipBuyStatusSee", value);
                ZPlayerPrefs.Save();
            }
        }
        // VIP purchased or not.
        public static bool VipTestStatus
        {
            get { return PlayerPrefsX.GetBool("VipTestStatus", false); }
            set
            {
                PlayerPrefsX.SetBool("VipTestStatus", value);
                ZPlayerPrefs.Save();
            }
        }
        // Shown or not hidden VIP .
        public static bool VipTestStatusSee
        {
            get { return PlayerPrefsX.GetBool("VipTestStatusSee", false); }
            set
            {
                PlayerPrefsX.SetBool("VipTestStatusSee", value);
                ZPlayerPrefs.Save();
            }
        }
        // Level from which VIP is valid. By default is VipLevelActivateDefault.
        private static int VipLevelActivateDefault = 20;
        public static int VipLevelActivate
        {
            get { return ZPlayerPrefs.GetInt("VipLevelActivate", VipLevelActivateDefault); }
            set
            {
                ZPlayerPrefs.SetInt("VipLevelActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // VIP Number of seconds. By default is VipTimeDefault.
        private static int VipTimeDefault = 7200;
        /// <summary>
        /// The value is in seconds: 7200 s is 2 hours of VIP.
        /// </summary>
        public static int VipTime
        {
            get { return ZPlayerPrefs.GetInt("VipTime", VipTimeDefault); }
            set
            {
                ZPlayerPrefs.SetInt("VipTime", value);
                ZPlayerPrefs.Save();
            }
        }
        // VIP End Date.
        public static string VipTimeEnd
        {
            // Unlike SaleTimeEnd and InfiniteTimeEnd, no fallback is passed here. Callers get
            // whatever ZPlayerPrefs returns for a missing key and must handle that before parsing
            // it as a date.
            get { return ZPlayerPrefs.GetString("VipTimeEnd"); }
            set
            {
                ZPlayerPrefs.SetString("VipTimeEnd", value);
                ZPlayerPrefs.Save();
            }
        }

        // Number of available extra moves at Purchase. By default is NumExtraMovesDefault.
        private static int NumExtraMovesDefault = 3;
        public static int NumExtraMoves
        {
            get { return ZPlayerPrefs.GetInt("NumExtraMoves", NumExtraMovesDefault); }
            set
            {
                ZPlayerPrefs.SetInt("NumExtraMoves", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for an extra moves at Purchase. By default is ExtraMovesCostDefault.
        private static int ExtraMovesCostDefault = 600;
        // Coins price Extra Moves by default up to VIP.
        public static int ExtraMovesCost
        {
            // The key starts with a lowercase "e" ("extraMovesCost"), unlike most keys here.
            get { return ZPlayerPrefs.GetInt("extraMovesCost", ExtraMovesCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("extraMovesCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for an Bomb at Purchase. By default is BombCostDefault.
        private static int BombCostDefault = 3800;
        // Coins price Bomb by default up to VIP.
        public static int BombCost
        {
            get { return ZPlayerPrefs.GetInt("BombCost", BombCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BombCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Bombs at Purchase. By default is BombAmountDefault.
        private static int BombAmountDefault = 1;
        /// <summary>
        /// BombAmount defaults to 1 while BombTotal defaults to 0. They are independent keys, and
        /// writing one never touches the other.
        /// </summary>
        public static int BombAmount
        {
            get { return ZPlayerPrefs.GetInt("BombAmount", BombAmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BombAmount", value);
                ZPlayerPrefs.Save();
            }
        }
        /// <summary>
        /// A fresh install owns no bombs. The count is whatever was last assigned, and nothing
        /// stops it from going below 0.
        /// </summary>
        public static int BombTotal
        {
            get { return ZPlayerPrefs.GetInt("BombTotal", 0); }
            set
            {
                ZPlayerPrefs.SetInt("BombTotal", value);
                ZPlayerPrefs.Save();
            }
        }
        // The minimum number of coins at the end of an ad. By default is RewardedVideoCoinsMinDefault.
        private static int RewardedVideoCoinsMinDefault = 50;
        /// <summary>
        /// Nothing here keeps RewardedVideoCoinsMin at or below RewardedVideoCoinsMax. With the
        /// defaults the span is 50 to 300. Saving a minimum above the stored maximum inverts the
        /// range for whatever picks a value between them.
        /// </summary>
        public static int RewardedVideoCoinsMin
        {
            get { return ZPlayerPrefs.GetInt("RewardedVideoCoinsMin", RewardedVideoCoinsMinDefault); }
            set
            {
                ZPlayerPrefs.SetInt("RewardedVideoCoinsMin", value);
                ZPlayerPrefs.Save();
            }
        }
        // The maximum number of coins at the end of an ad. By default is RewardedVideoCoinsMaxDefault.
        private static int RewardedVideoCoinsMaxDefault = 300;
        public static int RewardedVideoCoinsMax
        {
            get { return ZPlayerPrefs.GetInt("RewardedVideoCoinsMax", RewardedVideoCoinsMaxDefault); }
            set
            {
                ZPlayerPrefs.SetInt("RewardedVideoCoinsMax", value);
                ZPlayerPrefs.Save();
            }
        }
        // From which level the coins start to be given. By default is RewardedVideoLevelActivateDefault.
        private static int RewardedVideoLevelActivateDefault = 70;
        /// <summary>
        /// The default level is 70, well past the other activation levels here (8 for ads, 20 for
        /// VIP).
        /// </summary>
        public static int RewardedVideoLevelActivate
        {
            get { return ZPlayerPrefs.GetInt("RewardedVideoLevelActivate", RewardedVideoLevelActivateDefault); }
            set
            {
                ZPlayerPrefs.SetInt("RewardedVideoLevelActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // The coins given for the first time. By default is RewardedVideoCoinsUsedFirst.
        public static bool RewardedVideoCoinsUsedFirst
        {
            get { return PlayerPrefsX.GetBool("RewardedVideoCoinsUsedFirst", false); }
            set
            {
                PlayerPrefsX.SetBool("RewardedVideoCoinsUsedFirst", value);
                ZPlayerPrefs.Save();
            }
        }
        // The coins will be given after watching the ad. By default is RewardedVideoCoinsActivate.
        public static bool RewardedVideoCoinsActivate
        {
            get { return PlayerPrefsX.GetBool("RewardedVideoCoinsActivate", false); }
            set
            {
                PlayerPrefsX.SetBool("RewardedVideoCoinsActivate", value);
                ZPlayerPrefs.Save();
            }
        }

        // Cost in coins for an Energy Ball at Purchase. By default is EnergyBallCostDefault.
        private static int EnergyBallCostDefault = 500;
        // Coins price Energy Ball by default up to VIP.
        public static int EnergyBallCost
        {
            get { return ZPlayerPrefs.GetInt("EnergyBallCost", EnergyBallCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("EnergyBallCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // By default is number of available Energy Ball at Purchase.
        public static int EnergyBallTotal
        {
            get { return ZPlayerPrefs.GetInt("EnergyBallTotal", 0); }
            set
            {
                ZPlayerPrefs.SetInt("EnergyBallTotal", value);
                ZPlayerPrefs.Save();
            }
        }
        // Active or inactive Energy Ball at Purchase. By default is EnergyBallActivate.
        public static bool EnergyBallActivate
        {
            get { return PlayerPrefsX.GetBool("EnergyBallActivate", false); }
            set
            {
                PlayerPrefsX.SetBool("EnergyBallActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Energy Ball at Boosters specific VIP . By default is EnergyBallExtraDefault.
        private static int EnergyBallExtraDefault = 3;
        /// <summary>
        /// All five boosters (Energy Ball, Rocket Vertical, Rocket Horizontal, Lightning, x2, Back)
        /// share the same pattern. The Extra amount defaults to 3, the Total stock defaults to 0
        /// and the Activate flag defaults to false. Each one is stored under its own key.
        /// </summary>
        public static int EnergyBallExtra
        {
            get { return ZPlayerPrefs.GetInt("EnergyBallExtra", EnergyBallExtraDefault); }
            set
            {
                ZPlayerPrefs.SetInt("EnergyBallExtra", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for an Rocket Vertical at Purchase. By default is RocketVCostDefault.
        private static int RocketVCostDefault = 1900;
        // Coins price Rocket Vertical by default up to VIP.
        public static int RocketVerticalCost
        {
            get { return ZPlayerPrefs.GetInt("RocketVerticalCost", RocketVCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("RocketVerticalCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available RocketVertical at Purchase.
        public static int RocketVerticalTotal
        {
            // Stock starts at 0 on a fresh install, as it does for every other booster Total.
            get { return ZPlayerPrefs.GetInt("RocketVerticalTotal", 0); }
            set
            {
                ZPlayerPrefs.SetInt("RocketVerticalTotal", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Rocket Vertical at Boosters specific VIP . By default is RocketVExtraDefault.
        private static int RocketVExtraDefault = 3;
        public static int RocketVerticalExtra
        {
            get { return ZPlayerPrefs.GetInt("RocketVerticalExtra", RocketVExtraDefault); }
            set
            {
                ZPlayerPrefs.SetInt("RocketVerticalExtra", value);
                ZPlayerPrefs.Save();
            }
        }
        // Active or inactive Rocket Vertical at Purchase. By default is RocketVerticalActivate.
        public static bool RocketVerticalActivate
        {
            get { return PlayerPrefsX.GetBool("RocketVerticalActivate", false); }
            set
            {
                PlayerPrefsX.SetBool("RocketVerticalActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for an Rocket Horizontal at Purchase. By default is RocketGCostDefault.
        private static int RocketGCostDefault = 900;
        // Coins price Rocket Horizontal by default up to VIP.
        public static int RocketHorizontalCost
        {
            // The default field is named RocketG but the key is "RocketHorizontalCost". Only the
            // key string decides what is read from storage.
            get { return ZPlayerPrefs.GetInt("RocketHorizontalCost", RocketGCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("RocketHorizontalCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Rocket Horizontal at Purchase.
        public static int RocketHorizontalTotal
        {
            get { return ZPlayerPrefs.GetInt("RocketHorizontalTotal", 0); }
            set
            {
                ZPlayerPrefs.SetInt("RocketHorizontalTotal", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Rocket Horizontal at Boosters specific VIP . By default is RocketGExtraDefault.
        private static int RocketGExtraDefault = 3;
        public static int RocketHorizontalExtra
        {
            get { return ZPlayerPrefs.GetInt("RocketHorizontalExtra", RocketGExtraDefault); }
            set
            {
                ZPlayerPrefs.SetInt("RocketHorizontalExtra", value);
                ZPlayerPrefs.Save();
            }
        }
        // Active or inactive Rocket Horizontal at Purchase. By default is RocketHorizontalActivate.
        public static bool RocketHorizontalActivate
        {
            get { return PlayerPrefsX.GetBool("RocketHorizontalActivate", false); }
            set
            {
                PlayerPrefsX.SetBool("RocketHorizontalActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for an Lightning at Purchase. By default is LightningCostDefault.
        private static int LightningCostDefault = 2900;
        // Coins price Lightning by default up to VIP.
        public static int LightningCost
        {
            get { return ZPlayerPrefs.GetInt("LightningCost", LightningCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("LightningCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Lightning at Purchase.
        public static int LightningTotal
        {
            get { return ZPlayerPrefs.GetInt("LightningTotal", 0); }
            set
            {
                ZPlayerPrefs.SetInt("LightningTotal", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Lightning at Boosters specific VIP . By default is LightningExtraDefault.
        private static int LightningExtraDefault = 3;
        public static int LightningExtra
        {
            get { return ZPlayerPrefs.GetInt("LightningExtra", LightningExtraDefault); }
            set
            {
                ZPlayerPrefs.SetInt("LightningExtra", value);
                ZPlayerPrefs.Save();
            }
        }
        // Active or inactive Lightning at Purchase. By default is LightningActivate.
        public static bool LightningActivate
        {
            get { return PlayerPrefsX.GetBool("LightningActivate", false); }
            set
            {
                PlayerPrefsX.SetBool("LightningActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for an x2 at Purchase. By default is x2CostDefault.
        private static int x2CostDefault = 1900;
        // Coins price x2 by default up to VIP.
        public static int x2Cost
        {
            get { return ZPlayerPrefs.GetInt("x2Cost", x2CostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("x2Cost", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available x2 at Purchase.
        public static int x2Total
        {
            get { return ZPlayerPrefs.GetInt("x2Total", 0); }
            set
            {
                ZPlayerPrefs.SetInt("x2Total", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available x2 at Boosters specific VIP . By default is x2ExtraDefault.
        private static int x2ExtraDefault = 3;
        public static int x2Extra
        {
            get { return ZPlayerPrefs.GetInt("x2Extra", x2ExtraDefault); }
            set
            {
                ZPlayerPrefs.SetInt("x2Extra", value);
                ZPlayerPrefs.Save();
            }
        }
        // Active or inactive x2 at Purchase. By default is x2Activate.
        public static bool x2Activate
        {
            get { return PlayerPrefsX.GetBool("x2Activate", false); }
            set
            {
                PlayerPrefsX.SetBool("x2Activate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Cost in coins for an Back at Purchase. By default is BackCostDefault.
        private static int BackCostDefault = 900;
        // Coins price Back by default up to VIP.
        public static int BackCost
        {
            get { return ZPlayerPrefs.GetInt("BackCost", BackCostDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BackCost", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Back at Purchase.
        public static int BackTotal
        {
            get { return ZPlayerPrefs.GetInt("BackTotal", 0); }
            set
            {
                ZPlayerPrefs.SetInt("BackTotal", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of available Back at Boosters specific VIP . By default is BackExtraDefault.
        private static int BackExtraDefault = 3;
        public static int BackExtra
        {
            get { return ZPlayerPrefs.GetInt("BackExtra", BackExtraDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BackExtra", value);
                ZPlayerPrefs.Save();
            }
        }
        // Active or inactive Back at Purchase. By default is BackActivate.
        public static bool BackActivate
        {
            get { return PlayerPrefsX.GetBool("BackActivate", false); }
            set
            {
                PlayerPrefsX.SetBool("BackActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Sale at the first defeat activation level. By default is SaleActivateFirstLossDefault.
        private static int SaleActivateFirstLossDefault = 7;
        // Sale at the first defeat activation level.
        public static int SaleActivateFirstLoss
        {
            // This default is 7, the same as SaleActivateLevel, but the two are separate keys.
            // Changing one stored value does not move the other.
            get { return ZPlayerPrefs.GetInt("SaleActivateFirstLoss", SaleActivateFirstLossDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SaleActivateFirstLoss", value);
                ZPlayerPrefs.Save();
            }
        }
        // Whether the first defeat sale was! showed or not. By default is SaleActivateFirstLossWhether.
        public static bool SaleActivateFirstLossWhether
        {
            get { return PlayerPrefsX.GetBool("SaleActivateFirstLossWhether", false); }
            set
            {
                PlayerPrefsX.SetBool("SaleActivateFirstLossWhether", value);
                ZPlayerPrefs.Save();
            }
        }
        // Other defeats sale activation level. By default is SaleActivateNoFirstLossDefault.
        private static int SaleActivateNoFirstLossDefault = 13;
        /// <summary>
        /// The default is 13 levels, compared with 7 for the first-loss case.
        /// </summary>
        public static int SaleActivateNoFirstLoss
        {
            get { return ZPlayerPrefs.GetInt("SaleActivateNoFirstLoss", SaleActivateNoFirstLossDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SaleActivateNoFirstLoss", value);
                ZPlayerPrefs.Save();
            }
        }
        // The time period that the sale will be shown. By default is SaleActivateTimeDefault.
        private static int SaleActivateTimeDefault = 600;
        /// <summary>
        /// The unit is not stated here. Whatever compares this against a time span decides what 600
        /// means.
        /// </summary>
        public static int SaleActivateTime
        {
            get { return ZPlayerPrefs.GetInt("SaleActivateTime", SaleActivateTimeDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SaleActivateTime", value);
                ZPlayerPrefs.Save();
            }
        }
        // The date the sale is over.
        public static string SaleTimeEnd
        {
            // An unset sale end reads as the string "0", not an empty string. A check for "no sale
            // scheduled" has to compare against "0", and whatever parses this value must accept
            // it.
            get { return ZPlayerPrefs.GetString("SaleTimeEnd", "0"); }
            set
            {
                ZPlayerPrefs.SetString("SaleTimeEnd", value);
                ZPlayerPrefs.Save();
            }
        }
        // The date Infinite is over.
        public static string InfiniteTimeEnd
        {
            // Same "0" sentinel as SaleTimeEnd when nothing has been stored.
            get { return ZPlayerPrefs.GetString("InfiniteTimeEnd", "0"); }
            set
            {
                ZPlayerPrefs.SetString("InfiniteTimeEnd", value);
                ZPlayerPrefs.Save();
            }
        }
        // Whether or not a discount has been shown. By default is SaleActivate.
        public static bool SaleActivate
        {
            get { return PlayerPrefsX.GetBool("SaleActivate", false); }
            set
            {
                PlayerPrefsX.SetBool("SaleActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Purchased at a discount or not.
        public static bool SaleBuy
        {
            get { return PlayerPrefsX.GetBool("SaleBuy", false); }
            set
            {
                PlayerPrefsX.SetBool("SaleBuy", value);
                ZPlayerPrefs.Save();
            }
        }
        /// <summary>
        /// The default of 7 applies only while "SaleActivateLevel" is unset. Once a value is saved,
        /// editing this field has no effect for that player. The same holds for every default field
        /// in this class.
        /// </summary>
        private static int SaleActivateLevelDefault = 7;
        // Discount activation level.
        public static int SaleActivateLevel
        {
            get { return ZPlayerPrefs.GetInt("SaleActivateLevel", SaleActivateLevelDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SaleActivateLevel", value);
                ZPlayerPrefs.Save();
            }
        }
        // Looked or not discount.
        public static int SaleSeeLevel
        {
            // The default is 1, not 0. Code that treats 0 as "not yet seen" never sees 0 on a
            // fresh install.
            get { return ZPlayerPrefs.GetInt("SaleSeeLevel", 1); }
            set
            {
                ZPlayerPrefs.SetInt("SaleSeeLevel", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of levels to be played.
        public static int LevelNeedPlay
        {
            // The default is 1, not 0.
            get { return ZPlayerPrefs.GetInt("LevelNeedPlay", 1); }
            set
            {
                ZPlayerPrefs.SetInt("LevelNeedPlay", value);
                ZPlayerPrefs.Save();
            }
        }
        // Variable Counts the number of wins in a row.
        public static int AmountConstantWins
        {
            // Starts at 0. Nothing in this class resets the wins counter when AmountConstantLosses
            // grows, or the reverse; that is left to the callers.
            get { return ZPlayerPrefs.GetInt("AmountConstantWins", 0); }
            set
            {
                ZPlayerPrefs.SetInt("AmountConstantWins", value);
                ZPlayerPrefs.Save();
            }
        }
        // Variable Counts the number of lost in a row.
        public static int AmountConstantLosses
        {
            get { return ZPlayerPrefs.GetInt("AmountConstantLosses", 0); }
            set
            {
                ZPlayerPrefs.SetInt("AmountConstantLosses", value);
                ZPlayerPrefs.Save();
            }
        }


        // Level at which to display the FB login window. By default is FbActivateLevelDefault.
        private static int FbActivateLevelDefault = 17;
        public static int FbActivateLevel
        {
            get { return ZPlayerPrefs.GetInt("FbActivateLevel", FbActivateLevelDefault); }
            set
            {
                ZPlayerPrefs.SetInt("FbActivateLevel", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of coins for logging in to FB. By default is FbCoinsDefault.
        private static int FbCoinsDefault = 200;
        public static int FbCoins
        {
            get { return ZPlayerPrefs.GetInt("FbCoins", FbCoinsDefault); }
            set
            {
                ZPlayerPrefs.SetInt("FbCoins", value);
                ZPlayerPrefs.Save();
            }
        }
        // Whether or not the FB authorization is done. By default is FbDone.
        public static bool FbDone
        {
            get { return PlayerPrefsX.GetBool("FbDone", false); }
            set
            {
                PlayerPrefsX.SetBool("FbDone", value);
                ZPlayerPrefs.Save();
            }
        }
        // Whether or not the FB messages will be shown. By default is FbSee.
        public static bool FbSee
        {
            get { return PlayerPrefsX.GetBool("FbSee", false); }
            set
            {
                PlayerPrefsX.SetBool("FbSee", value);
                ZPlayerPrefs.Save();
            }
        }

        // Number of coins for active icons from the collection for a random gift. By default is BallRandomCoinsDefault.
        private static int BallRandomCoinsDefault = 200;
        public static int BallRandomCoins
        {
            get { return ZPlayerPrefs.GetInt("BallRandomCoins", BallRandomCoinsDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BallRandomCoins", value);
                ZPlayerPrefs.Save();
            }
        }
        // The number of coins for the gift to select the icon. By default is BallSelectedCoinsDefault.
        private static int BallSelectedCoinsDefault = 300;
        public static int BallSelectedCoins
        {
            get { return ZPlayerPrefs.GetInt("BallSelectedCoins", BallSelectedCoinsDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BallSelectedCoins", value);
                ZPlayerPrefs.Save();
            }
        }
        // The activation number for the current icon. By default is Ball.
        public static int Ball
        {
            // The default is 1, not 0.
            get { return ZPlayerPrefs.GetInt("Ball", 1); }
            set
            {
                ZPlayerPrefs.SetInt("Ball", value);
                ZPlayerPrefs.Save();
            }
        }
        // An array with the activation or non activation of the icons.
        public static bool[] BallActivationArray
        {
            // No default is passed, so a missing key yields whatever PlayerPrefsX returns for an
            // unset array. Storage is written only by this setter, so element changes reach
            // storage only when the whole array is assigned back.
            get { return PlayerPrefsX.GetBoolArray("BallActivationArray"); }
            set
            {
                PlayerPrefsX.SetBoolArray("BallActivationArray", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of icons received from the collection.
        public static int BallAmount
        {
            // Called without a fallback, unlike most ints here. An unset key gets ZPlayerPrefs'
            // own default.
            get { return ZPlayerPrefs.GetInt("BallAmount"); }
            set
            {
                ZPlayerPrefs.SetInt("BallAmount", value);
                ZPlayerPrefs.Save();
            }
        }

        // Whether the game was rated by the user. By default is Evaluation.
        public static int Evaluation
        {
            // Stored as an int with a default of 0, not as a bool like EvaluationSee. Callers
            // compare numbers here.
            get { return ZPlayerPrefs.GetInt("Evaluation", 0); }
            set
            {
                ZPlayerPrefs.SetInt("Evaluation", value);
                ZPlayerPrefs.Save();
            }
        }
        // Level at which to display the usage window. By default is EvaluationLevelActivateDefault.
        private static int EvaluationLevelActivateDefault = 16;
        public static int EvaluationLevelActivate
        {
            get { return ZPlayerPrefs.GetInt("EvaluationLevelActivate", EvaluationLevelActivateDefault); }
            set
            {
                ZPlayerPrefs.SetInt("EvaluationLevelActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // Whether or not the game was evaluated by the user. By default is EvaluationSee.
        public static bool EvaluationSee
        {
            get { return PlayerPrefsX.GetBool("EvaluationSee", false); }
            set
            {
                PlayerPrefsX.SetBool("EvaluationSee", value);
                ZPlayerPrefs.Save();
            }
        }

        // The language variable.
        public static string Language
        {
            // This is the only value kept in Unity's PlayerPrefs directly, read with
            // PlayerPrefs.GetString and saved with PlayerPrefs.Save, not through ZPlayerPrefs. It
            // does not depend on ZPlayerPrefs.Initialize having run. An unset language reads as
            // "English".
            get { return PlayerPrefs.GetString("Language", "English"); }
            set
            {
                PlayerPrefs.SetString("Language", value);
                PlayerPrefs.Save();
            }
        }

        // Current date.
        public static string EntryTime
        {
            get { return ZPlayerPrefs.GetString("EntryTime", ""); }
            set
            {
                ZPlayerPrefs.SetString("EntryTime", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of days that the personage was absent.By default is LongReturnDefault.
        private static int LongReturnDefault = 15;
        /// <summary>
        /// The value is in days, per the comment above; 15 by default.
        /// </summary>
        public static int LongReturn
        {
            get { return ZPlayerPrefs.GetInt("LongReturn", LongReturnDefault); }
            set
            {
                ZPlayerPrefs.SetInt("LongReturn", value);
                ZPlayerPrefs.Save();
            }
        }
        // Array with the names of gifts for the week.
        public static string[] dayNotificationArray
        {
            // Same rules as BallActivationArray: no default, and changes are persisted only
            // through the setter.
            get { return PlayerPrefsX.GetStringArray("dayNotificationArray"); }
            set
            {
                PlayerPrefsX.SetStringArray("dayNotificationArray", value);
                ZPlayerPrefs.Save();
            }
        }
        // Daily gifts for logging into the game. By default is dayNotificationActivationArray.
        public static bool[] dayNotificationActivationArray
        {
            // Same rules as BallActivationArray: no default, and changes are persisted only
            // through the setter.
            get { return PlayerPrefsX.GetBoolArray("dayNotificationActivationArray"); }
            set
            {
                PlayerPrefsX.SetBoolArray("dayNotificationActivationArray", value);
                ZPlayerPrefs.Save();
            }
        }
        // The number of coins for 1 day. By default is Day1CoinsAmountDefault.
        private static int Day1CoinsAmountDefault = 200;
        /// <summary>
        /// Seven daily rewards follow, one key per day (Day1 to Day7). Day 1 defaults to 200 coins,
        /// and days 2 to 7 default to 1 booster each.
        /// </summary>
        public static int Day1CoinsAmount
        {
            get { return ZPlayerPrefs.GetInt("Day1CoinsAmount", Day1CoinsAmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("Day1CoinsAmount", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of Boosters for 2 day. By default is Day2RocketGAmountDefault.
        private static int Day2RocketGAmountDefault = 1;
        public static int Day2RocketGAmount
        {
            get { return ZPlayerPrefs.GetInt("Day2RocketGAmount", Day2RocketGAmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("Day2RocketGAmount", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of Boosters for 3 day. By default is Day3BackAmountDefault.
        private static int Day3BackAmountDefault = 1;
        public static int Day3BackAmount
        {
            get { return ZPlayerPrefs.GetInt("Day3BackAmount", Day3BackAmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("Day3BackAmount", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of Boosters for 4 day. By default is Day4LightningAmountDefault.
        private static int Day4LightningAmountDefault = 1;
        public static int Day4LightningAmount
        {
            get { return ZPlayerPrefs.GetInt("Day4LightningAmount", Day4LightningAmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("Day4LightningAmount", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of Boosters for 5 day. By default is Day5EnergyBallAmountDefault.
        private static int Day5EnergyBallAmountDefault = 1;
        public static int Day5EnergyBallAmount
        {
            get { return ZPlayerPrefs.GetInt("Day5EnergyBallAmount", Day5EnergyBallAmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("Day5EnergyBallAmount", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of Boosters for 6 day. By default is Day6x2AmountDefault.
        private static int Day6x2AmountDefault = 1;
        public static int Day6x2Amount
        {
            get { return ZPlayerPrefs.GetInt("Day6x2Amount", Day6x2AmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("Day6x2Amount", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of Boosters for 7 day. By default is Day7BombAmountDefault.
        private static int Day7BombAmountDefault = 1;
        public static int Day7BombAmount
        {
            get { return ZPlayerPrefs.GetInt("Day7BombAmount", Day7BombAmountDefault); }
            set
            {
                ZPlayerPrefs.SetInt("Day7BombAmount", value);
                ZPlayerPrefs.Save();
            }
        }
        // The number of Boosters win at the beginning of the game. By default is AmountFreeBoosterDefault.
        private static int AmountFreeBoosterDefault = 2;
        public static int AmountFreeBooster
        {
            get { return ZPlayerPrefs.GetInt("AmountFreeBooster", AmountFreeBoosterDefault); }
            set
            {
                ZPlayerPrefs.SetInt("AmountFreeBooster", value);
                ZPlayerPrefs.Save();
            }
        }
        // Set or not GDRP. By default is GDRPToAccept.
        public static bool GDRPToAccept
        {
            // The default is false, so the flag is off until something sets it.
            get { return PlayerPrefsX.GetBool("GDRPToAccept", false); }
            set
            {
                PlayerPrefsX.SetBool("GDRPToAccept", value);
                ZPlayerPrefs.Save();
            }
        }
        // Shows the number of Ads successes. By default is AdvertisingNumberDefault.
        private static int AdvertisingNumberDefault = 3;
        /// <summary>
        /// The default is 3, while AdvertisingAttempts starts at 0. Nothing here relates the two.
        /// </summary>
        public static int AdvertisingNumber
        {
            get { return ZPlayerPrefs.GetInt("AdvertisingNumber", AdvertisingNumberDefault); }
            set
            {
                ZPlayerPrefs.SetInt("AdvertisingNumber", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of attempts to Ads.
        public static int AdvertisingAttempts
        {
            get { return ZPlayerPrefs.GetInt("AdvertisingAttempts", 0); }
            set
            {
                ZPlayerPrefs.SetInt("AdvertisingAttempts", value);
                ZPlayerPrefs.Save();
            }
        }
        // From which level to show Ads. By default is AdvertisingLevelActivateDefault.
        private static int AdvertisingLevelActivateDefault = 8;
        public static int AdvertisingLevelActivate
        {
            get { return ZPlayerPrefs.GetInt("AdvertisingLevelActivate", AdvertisingLevelActivateDefault); }
            set
            {
                ZPlayerPrefs.SetInt("AdvertisingLevelActivate", value);
                ZPlayerPrefs.Save();
            }
        }
        // The basic price of a move. By default is BaseCoinsDefault.
        private static int BaseCoinsDefault = 35;
        public static int BaseCoins
        {
            get { return ZPlayerPrefs.GetInt("BaseCoins", BaseCoinsDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BaseCoins", value);
                ZPlayerPrefs.Save();
            }
        }
        // The base price of a Move Boost (Extra Moves). By default is BaseCoinsMovesDefault.
        private static int BaseCoinsMovesDefault = 5;
        /// <summary>
        /// The default is 5, separate from BaseCoins (35). The two are never combined in this
        /// class.
        /// </summary>
        public static int BaseCoinsMoves
        {
            get { return ZPlayerPrefs.GetInt("BaseCoinsMoves", BaseCoinsMovesDefault); }
            set
            {
                ZPlayerPrefs.SetInt("BaseCoinsMoves", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of coins when making a discounted purchase. By default is SaleCoinsPackDefault.
        private static int SaleCoinsPackDefault = 11;
        /// <summary>
        /// The default is 11. The property stores it as given, without scaling.
        /// </summary>
        public static int SaleCoinsPack
        {
            get { return ZPlayerPrefs.GetInt("SaleCoinsPack", SaleCoinsPackDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SaleCoinsPack", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of spins per day. By default is MaxSpinDefault.
        private static int MaxSpinDefault = 3;
        /// <summary>
        /// By default 3 spins are allowed per day, and TotalSpin falls back to this value while
        /// unset.
        /// </summary>
        public static int MaxSpin
        {
            get { return ZPlayerPrefs.GetInt("MaxSpin", MaxSpinDefault); }
            set
            {
                ZPlayerPrefs.SetInt("MaxSpin", value);
                ZPlayerPrefs.Save();
            }
        }
        // Total number of spins. By default is MaxSpin.
        public static int TotalSpin
        {
            // The default is the current MaxSpin value, not a constant, so an unset TotalSpin does
            // one extra read. With nothing stored it reads 3; if MaxSpin has been saved as 5, it
            // reads 5.
            get { return ZPlayerPrefs.GetInt("TotalSpin", MaxSpin); }
            set
            {
                ZPlayerPrefs.SetInt("TotalSpin", value);
                ZPlayerPrefs.Save();
            }
        }
        // When a wheel of luck will appear, in hours. By default is TimeSpanSpinDefault.
        private static int TimeSpanSpinDefault = 8;
        /// <summary>
        /// The value is in hours, so the default of 8 is 28 800 s.
        /// </summary>
        public static int TimeSpanSpin
        {
            get { return ZPlayerPrefs.GetInt("TimeSpanSpin", TimeSpanSpinDefault); }
            set
            {
                ZPlayerPrefs.SetInt("TimeSpanSpin", value);
                ZPlayerPrefs.Save();
            }
        }
        // When a wheel of luck will appear. By default is DateTime.Now.
        public static string DateAcivateSpin
        {
            // DateTime.ToString() with no format uses the current culture. A value saved under one
            // locale may fail to parse, or swap day and month, if the device locale changes before
            // it is read. This key also uses a different format from NextLifeTime, which stores
            // ToBinary, so the two can't be parsed the same way. The key keeps the spelling
            // "DateAcivateSpin", and any other spelling reads an unset entry.
            get { return ZPlayerPrefs.GetString("DateAcivateSpin", DateTime.Now.ToString(CultureInfo.InvariantCulture)); }
            set
            {
                ZPlayerPrefs.SetString("DateAcivateSpin", value);
                ZPlayerPrefs.Save();
            }
        }
        // Shows or not a window wheel of luck. By default is SpinWheelSee.
        public static bool SpinWheelSee
        {
            get { return PlayerPrefsX.GetBool("SpinWheelSee", false); }
            set
            {
                PlayerPrefsX.SetBool("SpinWheelSee", value);
                ZPlayerPrefs.Save();
            }
        }
        // SpinWheelActivateLevel
        private static int SpinWheelActivateLevelDefault = 24;
        public static int SpinWheelActivateLevel
        {
            get { return ZPlayerPrefs.GetInt("SpinWheelActivateLevel", SpinWheelActivateLevelDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SpinWheelActivateLevel", value);
                ZPlayerPrefs.Save();
            }
        }
        // Number of pieces of the wheel for x3. By default is TotalSpinX3.
        public static int TotalSpinX3
        {
            // The default is 0, while MaxSpinX3 defaults to 3. An unset count therefore reads as
            // none used or none granted rather than full.
            get { return ZPlayerPrefs.GetInt("TotalSpinX3", 0); }
            set
            {
                ZPlayerPrefs.SetInt("TotalSpinX3", value);
                ZPlayerPrefs.Save();
            }
        }
        // The number of pieces per day. By default is MaxSpinX3.
        private static int MaxSpinX3Default = 3;
        public static int MaxSpinX3
        {
            get { return ZPlayerPrefs.GetInt("MaxSpinX3", MaxSpinX3Default); }
            set
            {
                ZPlayerPrefs.SetInt("MaxSpinX3", value);
                ZPlayerPrefs.Save();
            }
        }
        // Whether the safe pops up or not. By default is SafeSee.
        public static bool SafeSee
        {
            get { return PlayerPrefsX.GetBool("SafeSee", false); }
            set
            {
                PlayerPrefsX.SetBool("SafeSee", value);
                ZPlayerPrefs.Save();
            }
        }
        // SafeActivateLevel
        private static int SafeActivateLevelDefault = 33;
        public static int SafeActivateLevel
        {
            get { return ZPlayerPrefs.GetInt("SafeActivateLevel", SafeActivateLevelDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SafeActivateLevel", value);
                ZPlayerPrefs.Save();
            }
        }
        // The number of coins you can pick up the next time. By default is SafeTotalCoins.
        public static int SafeTotalCoins
        {
            get { return ZPlayerPrefs.GetInt("SafeTotalCoins", 0); }
            set
            {
                ZPlayerPrefs.SetInt("SafeTotalCoins", value);
                ZPlayerPrefs.Save();
            }
        }
        // How much time to charge coins. By default is SafeTimeSpanTimeCollectDefault.
        private static int SafeTimeSpanTimeCollectDefault = 5;
        /// <summary>
        /// The unit is not stated here; the default is 5.
        /// </summary>
        public static int SafeTimeSpanTimeCollect
        {
            get { return ZPlayerPrefs.GetInt("SafeTimeSpanTimeCollect", SafeTimeSpanTimeCollectDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SafeTimeSpanTimeCollect", value);
                ZPlayerPrefs.Save();
            }
        }
        // How much time to charge coins. By default is SafeTimeSpanTimeBuyDefault.
        private static int SafeTimeSpanTimeBuyDefault = 3;
        /// <summary>
        /// The unit is not stated here; the default is 3.
        /// </summary>
        public static int SafeTimeSpanTimeBuy
        {
            get { return ZPlayerPrefs.GetInt("SafeTimeSpanTimeBuy", SafeTimeSpanTimeBuyDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SafeTimeSpanTimeBuy", value);
                ZPlayerPrefs.Save();
            }
        }
        // Date save. By default is SafeDateTimeCollect.
        public static string SafeDateTimeCollect
        {
            // Same culture-dependent DateTime.ToString() format as DateAcivateSpin, with the same
            // parsing caveat. While unset, each read returns the current time, so a first-run
            // check sees "now" rather than a past date.
            get { return ZPlayerPrefs.GetString("SafeDateTimeCollect", DateTime.Now.ToString(CultureInfo.InvariantCulture)); }
            set
            {
                ZPlayerPrefs.SetString("SafeDateTimeCollect", value);
                ZPlayerPrefs.Save();
            }
        }
        // Date save. By default is SafeDateTimeBuy.
        public static string SafeDateTimeBuy
        {
            // Same format and unset behaviour as SafeDateTimeCollect. The two dates are stored
            // under separate keys and are never tied together here.
            get { return ZPlayerPrefs.GetString("SafeDateTimeBuy", DateTime.Now.ToString(CultureInfo.InvariantCulture)); }
            set
            {
                ZPlayerPrefs.SetString("SafeDateTimeBuy", value);
                ZPlayerPrefs.Save();
            }
        }
        // Coefficient of coins.By default is SafeСoefficientCoins.
        private static int SafeСoefficientCoinsDefault = 4;
        /// <summary>
        /// The "С" at the start of "Сoefficient" in this identifier, its default field and its key
        /// string is not the Latin letter C. Code that types the name with a Latin C will not
        /// compile against this property, and a key typed that way reads a different, unset entry.
        /// </summary>
        public static int SafeСoefficientCoins
        {
            get { return ZPlayerPrefs.GetInt("SafeСoefficientCoins", SafeСoefficientCoinsDefault); }
            set
            {
                ZPlayerPrefs.SetInt("SafeСoefficientCoins", value);
                ZPlayerPrefs.Save();
            }
        }
        // The price of the safe coin package.By default is SafeCoinsPackage1Default.
        private static int SafeCoinsPackage1Default = 7000;
        /// <summary>
        /// The default price is 7000, and SafeCoinsPackage2 defaults to 12000. Nothing here keeps
        /// the second above the first.
        /// </summary>
        public static int SafeCoinsPackage1
        {
            get { return ZPlayerPrefs.GetInt("SafeCoinsPackage1", SafeCoinsPackage1Default); }
            set
            {
                ZPlayerPrefs.SetInt("SafeCoinsPackage1", value);
                ZPlayerPrefs.Save();
            }
        }
        // The price of the safe coin package.By default is SafeCoinsPackage2Default.
        private static int SafeCoinsPackage2Default = 12000;
        public static int SafeCoinsPackage2
        {
            get { return ZPlayerPrefs.GetInt("SafeCoinsPackage2", SafeCoinsPackage2Default); }
            set
            {
                ZPlayerPrefs.SetInt("SafeCoinsPackage2", value);
                ZPlayerPrefs.Save();
            }
        }
        // The number of rating points.
        public static int RatingPoints
        {
            get { return ZPlayerPrefs.GetInt("RatingPoints", 0); }
            set
            {
                ZPlayerPrefs.SetInt("RatingPoints", value);
                ZPlayerPrefs.Save();
            }
        }

        // Whether the sounds are enabled or not.
        public static int SoundEnabled
        {
            // Stored as an int, not a bool. The default is 1, so sound is on before any choice is
            // saved.
            get { return ZPlayerPrefs.GetInt("sound_enabled", 1); }
            set
            {
                ZPlayerPrefs.SetInt("sound_enabled", value);
                ZPlayerPrefs.Save();
            }
        }
        // Whether the music is enabled or not.
        public static int MusicEnabled
        {
            // Stored as an int with the same default of 1 as SoundEnabled.
            get { return ZPlayerPrefs.GetInt("music_enabled", 1); }
            set
            {
                ZPlayerPrefs.SetInt("music_enabled", value);
                ZPlayerPrefs.Save();
            }
        }
        // The value of the Current Scene variable.
        public static string CurrentScene
        {
            // An unset scene reads as "HomeScene". Whatever loads it by name needs a scene with
            // exactly that name.
            get { return ZPlayerPrefs.GetString("CurrentScene", "HomeScene"); }
            set
            {
                ZPlayerPrefs.SetString("CurrentScene", value);
                ZPlayerPrefs.Save();
            }
        }
        // The value of the Application Pause.
        public static int ApplicationPause
        {
            // Stored as an int with a default of 0.
            get { return ZPlayerPrefs.GetInt("ApplicationPause", 0); }
            set
            {
                ZPlayerPrefs.SetInt("ApplicationPause", value);
                ZPlayerPrefs.Save();
            }
        }
        public static int NotificationsEnabled
        {
            // An unset value reads as 2, not 0 or 1, so comparisons must account for 2.
            get { return ZPlayerPrefs.GetInt("notifications_enabled", 2); }
            set
            {
                ZPlayerPrefs.SetInt("notifications_enabled", value);
                ZPlayerPrefs.Save();
            }
        }
    }
}

/*
 * Overrides game tuning values in the static Variables class with integers from Unity Remote
 * Settings. The component subscribes to the settings fetch in Awake and unsubscribes in OnDestroy;
 * on each completion the handler reads every key, passing the field's current value as default so
 * a key the server lacks leaves that field unchanged. Until a fetch completes, and for every key
 * it doesn't deliver, the values are whatever Variables already holds.
 */
using UnityEngine;

namespace DalnoRa.Core
{
public class RemoteTuningVariables : MonoBehaviour
{

    private void Awake()
    {
        // Subscribing in Awake means this object must exist before the fetch completes, or that
        // completion is not seen here.
        RemoteSettings.Completed
            += HandleRemoteSettings;
    }

    private void OnDestroy()
    {
        // Unsubscribing stops the static event from calling into a destroyed component.
        RemoteSettings.Completed -= HandleRemoteSettings;
    }

    /// <summary>
    /// Values are read whatever wasUpdatedFromServer, settingsChanged and serverResponse report, so
    /// each completion, fresh or cached, reapplies every key.
    /// </summary>
    private void HandleRemoteSettings(bool wasUpdatedFromServer, bool settingsChanged, int serverResponse)
    {
        // Each assignment stands alone, so order doesn't matter: if Variables.FirstCoins holds 100
        // and the server sends 150, the field becomes 150, and if the server sends nothing it
        // stays 100.
        Variables.FirstCoins =
            RemoteSettings.GetInt("FirstCoins", Variables.FirstCoins);
        Variables.MaxLives =
            RemoteSettings.GetInt("MaxLives", Variables.MaxLives);
        Variables.TimeToNextLife =
            RemoteSettings.GetInt("TimeToNextLife", Variables.TimeToNextLife);
        Variables.LivesRefillCost =
            RemoteSettings.GetInt("LivesRefillCost", Variables.LivesRefillCost);
        Variables.VipLevelActivate =
            RemoteSettings.GetInt("VipLevelActivate", Variables.VipLevelActivate);
        Variables.VipTime =
            RemoteSettings.GetInt("VipTime", Variables.VipTime);
        Variables.NumExtraMoves =
            RemoteSettings.GetInt("NumExtraMoves", Variables.NumExtraMoves);
        Variables.ExtraMovesCost =
            RemoteSettings.GetInt("ExtraMovesCost", Variables.ExtraMovesCost);
        Variables.BombCost =
            RemoteSettings.GetInt("BombCost", Variables.BombCost);
        Variables.BombAmount =
        RemoteSettings.GetInt("BombAmount", Variables.BombAmount);
        Variables.RewardedVideoCoinsMin =
            RemoteSettings.GetInt("RewardedVideoCoinsMin", Variables.RewardedVideoCoinsMin);
        Variables.RewardedVideoCoinsMax =
            RemoteSettings.GetInt("RewardedVideoCoinsMax", Variables.RewardedVideoCoinsMax);
        Variables.RewardedVideoLevelActivate =
            RemoteSettings.GetInt("RewardedVideoLevelActivate", Variables.RewardedVideoLevelActivate);
        Variables.EnergyBallCost =
            RemoteSettings.GetInt("EnergyBallCost", Variables.EnergyBallCost);
        Variables.EnergyBallExtra =
            RemoteSettings.GetInt("EnergyBallExtra", Variables.EnergyBallExtra);

        // Key strings don't always match field names: RocketVCost feeds RocketVerticalCost here
        // and RocketGCost feeds RocketHorizontalCost below, so the server must use the key as
        // written, and renaming a field leaves its key unchanged.
        Variables.RocketVerticalCost =
            RemoteSettings.GetInt("RocketVCost", Variables.RocketVerticalCost);
        Variables.RocketVerticalExtra =
            RemoteSettings.GetInt("RocketVExtra", Variables.RocketVerticalExtra);

        Variables.RocketHorizontalCost =
            RemoteSettings.GetInt("RocketGCost", Variables.RocketHorizontalCost);
        Variables.RocketHorizontalExtra =
            RemoteSettings.GetInt("RocketGExtra", Variables.RocketHorizontalExtra);

        Variables.LightningCost =
            RemoteSettings.GetInt("LightningCost", Variables.LightningCost);
        Variables.LightningExtra =
            RemoteSettings.GetInt("LightningExtra", Variables.LightningExtra);

        // Keys are plain strings, so a misspelt key silently keeps the current value instead of
        // failing.
        Variables.x2Cost =
            RemoteSettings.GetInt("x2Cost", Variables.x2Cost);
        Variables.x2Extra =
        RemoteSettings.GetInt("x2Extra", Variables.x2Extra);

        Variables.BackCost =
        RemoteSettings.GetInt("BackCost", Variables.BackCost);
        Variables.BackExtra =
        RemoteSettings.GetInt("BackExtra", Variables.BackExtra);
        // Every value comes through GetInt, so each tuned setting is a whole number.
        Variables.SaleActivateFirstLoss =
    RemoteSettings.GetInt("SaleActivateFirstLoss", Variables.SaleActivateFirstLoss);
        Variables.SaleActivateNoFirstLoss =
    RemoteSettings.GetInt("SaleActivateNoFirstLoss", Variables.SaleActivateNoFirstLoss);

        // Like the rest, these settings reach only code that reads Variables after this handler
        // has run.
        Variables.SaleActivateTime =
    RemoteSettings.GetInt("SaleActivateTime", Variables.SaleActivateTime);

        Variables.SaleActivateLevel =
    RemoteSettings.GetInt("SaleActivateLevel", Variables.SaleActivateLevel);
        Variables.FbActivateLevel =
            RemoteSettings.GetInt("FbActivateLevel", Variables.FbActivateLevel);
        Variables.FbCoins =
            RemoteSettings.GetInt("FbCoins", Variables.FbCoins);
        Variables.BallRandomCoins =
            RemoteSettings.GetInt("BallRandomCoins", Variables.BallRandomCoins);
        Variables.BallSelectedCoins =
            RemoteSettings.GetInt("BallSelectedCoins", Variables.BallSelectedCoins);

        Variables.EvaluationLevelActivate = RemoteSettings.GetInt("EvaluationLevelActivate",
            Variables.EvaluationLevelActivate);

        Variables.LongReturn =
            RemoteSettings.GetInt("LongReturn", Variables.LongReturn);
        // The per-day keys follow their field names exactly, unlike the rocket keys above.
        Variables.Day1CoinsAmount =
    RemoteSettings.GetInt("Day1CoinsAmount", Variables.Day1CoinsAmount);
        Variables.Day2RocketGAmount =
    RemoteSettings.GetInt("Day2RocketGAmount", Variables.Day2RocketGAmount);
        Variables.Day3BackAmount =
    RemoteSettings.GetInt("Day3BackAmount", Variables.Day3BackAmount);
        Variables.Day4LightningAmount =
    RemoteSettings.GetInt("Day4LightningAmount", Variables.Day4LightningAmount);
        Variables.Day5EnergyBallAmount =
    RemoteSettings.GetInt("Day5EnergyBallAmount", Variables.Day5EnergyBallAmount);
        Variables.Day6x2Amount =
    RemoteSettings.GetInt("Day6x2Amount", Variables.Day6x2Amount);
        Variables.Day7BombAmount =
    RemoteSettings.GetInt("Day7BombAmount", Variables.Day7BombAmount);
        Variables.AmountFreeBooster =
RemoteSettings.GetInt("AmountFreeBooster", Variables.AmountFreeBooster);
        Variables.AdvertisingNumber =
RemoteSettings.GetInt("AdvertisingNumber", Variables.AdvertisingNumber);
        Variables.AdvertisingLevelActivate =
RemoteSettings.GetInt("AdvertisingLevelActivate", Variables.AdvertisingLevelActivate);
        Variables.BaseCoins =
RemoteSettings.GetInt("BaseCoins", Variables.BaseCoins);
        Variables.BaseCoinsMoves =
RemoteSettings.GetInt("BaseCoinsMoves", Variables.BaseCoinsMoves);
        Variables.SaleCoinsPack =
RemoteSettings.GetInt("SaleCoinsPack", Variables.SaleCoinsPack);
        Variables.MaxSpin =
RemoteSettings.GetInt("MaxSpin", Variables.MaxSpin);
        Variables.TimeSpanSpin =
RemoteSettings.GetInt("TimeSpanSpin", Variables.TimeSpanSpin);
        Variables.SafeActivateLevel =
       RemoteSettings.GetInt("SafeActivateLevel", Variables.SafeActivateLevel);
        Variables.SafeTimeSpanTimeCollect =
       RemoteSettings.GetInt("SafeTimeSpanTimeCollect", Variables.SafeTimeSpanTimeCollect);
        Variables.SafeTimeSpanTimeBuy =
       RemoteSettings.GetInt("SafeTimeSpanTimeBuy", Variables.SafeTimeSpanTimeBuy);
        // This key and its field are spelt the same way character for character, so the server
        // entry must copy the letters exactly as they appear here.
        Variables.SafeСoefficientCoins =
       RemoteSettings.GetInt("SafeСoefficientCoins", Variables.SafeСoefficientCoins);
        Variables.SafeCoinsPackage1 =
       RemoteSettings.GetInt("SafeCoinsPackage1", Variables.SafeCoinsPackage1);
        // Being last carries no meaning; a new tuned value can be added anywhere in this list with
        // its own key and its current value as default.
        Variables.SafeCoinsPackage2 =
       RemoteSettings.GetInt("SafeCoinsPackage2", Variables.SafeCoinsPackage2);
    }
}
}

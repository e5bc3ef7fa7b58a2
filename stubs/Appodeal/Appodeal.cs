// Stand-in for the Appodeal Unity plug-in's AppodealAds.Unity.Api.Appodeal (rewarded video and purchase tracking).
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Common;
using StandIns;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        // An ad-type flag; the value is this stand-in's own.
        public const int REWARDED_VIDEO = 128;

        // Test hook: when set, says whether a rewarded video is loaded; when null, the environment
        // variable DALNORA_AD_LOADED decides ("1" = loaded, anything else or unset = not loaded).
        public static bool? StandInLoaded;

        // One line per tracked purchase: "appodeal: in_app_purchase {amount=..., currency=...}".
        public static readonly List<string> Sent = new List<string>();

        private static IRewardedVideoAdListener rewardedVideoListener;

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
        }

        public static bool isLoaded(int adTypes)
        {
            if ((adTypes & REWARDED_VIDEO) == 0)
            {
                return false;
            }
            if (StandInLoaded.HasValue)
            {
                return StandInLoaded.Value;
            }
            return Environment.GetEnvironmentVariable("DALNORA_AD_LOADED") == "1";
        }

        // A loaded rewarded video plays to its end at once: shown, finished (1 "coins"), closed(true).
        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes))
            {
                return false;
            }
            Debug.Log("appodeal: rewarded video shown");
            var listener = rewardedVideoListener;
            if (listener != null)
            {
                listener.onRewardedVideoShown();
                listener.onRewardedVideoFinished(1, "coins");
                listener.onRewardedVideoClosed(true);
            }
            return true;
        }

        public static void trackInAppPurchase(double amount, string currency)
        {
            var parameters = new Dictionary<string, object>();
            parameters["amount"] = amount;
            parameters["currency"] = currency;
            StandInLog.Record(Sent, "appodeal", "in_app_purchase", parameters);
        }
    }
}

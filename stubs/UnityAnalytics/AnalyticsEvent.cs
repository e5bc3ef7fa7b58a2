// Stand-in for Unity Analytics' UnityEngine.Analytics.AnalyticsEvent (the standard events the game sends), sent through Analytics.CustomEvent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class AnalyticsEvent
    {
        public static AnalyticsResult ScreenVisit(string screenName)
        {
            return Send("screen_visit", null, "screen_name", screenName);
        }

        /// <summary>
        /// Here and in LevelComplete, LevelFail and LevelQuit, the index goes under the key
        /// "level", where Unity's standard level events use "level_index".
        /// </summary>
        public static AnalyticsResult LevelStart(int levelIndex, IDictionary<string, object> eventData)
        {
            return Send("level_start", eventData, "level", levelIndex);
        }

        public static AnalyticsResult LevelComplete(int levelIndex, IDictionary<string, object> eventData)
        {
            return Send("level_complete", eventData, "level", levelIndex);
        }

        public static AnalyticsResult LevelFail(int levelIndex, IDictionary<string, object> eventData)
        {
            return Send("level_fail", eventData, "level", levelIndex);
        }

        public static AnalyticsResult LevelQuit(int levelIndex, IDictionary<string, object> eventData)
        {
            return Send("level_quit", eventData, "level", levelIndex);
        }

        /// <summary>
        /// The new index goes under "level", where Unity's standard level_up event uses
        /// "new_level_index".
        /// </summary>
        public static AnalyticsResult LevelUp(int newLevelIndex)
        {
            return Send("level_up", null, "level", newLevelIndex);
        }

        public static AnalyticsResult FirstInteraction()
        {
            return Send("first_interaction", null);
        }

        public static AnalyticsResult PushNotificationEnable(IDictionary<string, object> eventData)
        {
            return Send("push_notification_enable", eventData);
        }

        public static AnalyticsResult PushNotificationClick(string messageId)
        {
            return Send("push_notification_click", null, "message_id", messageId);
        }

        public static AnalyticsResult UserSignup(string authorizationNetwork)
        {
            return Send("user_signup", null, "authorization_network", authorizationNetwork);
        }

        public static AnalyticsResult SocialShare(string shareType, string socialNetwork)
        {
            return Send("social_share", null, "share_type", shareType, "social_network", socialNetwork);
        }

        public static AnalyticsResult SocialShareAccept(string shareType, string socialNetwork)
        {
            return Send("social_share_accept", null, "share_type", shareType, "social_network", socialNetwork);
        }

        public static AnalyticsResult StoreOpened(StoreType storeType)
        {
            return Send("store_opened", null, "type", storeType);
        }

        public static AnalyticsResult StoreItemClick(StoreType storeType, string itemId)
        {
            return Send("store_item_click", null, "type", storeType, "item_id", itemId);
        }

        public static AnalyticsResult IAPTransaction(string transactionContext, float price, string itemId, string itemType, string level)
        {
            return Send("iap_transaction", null, "transaction_context", transactionContext, "price", price,
                "item_id", itemId, "item_type", itemType, "level", level);
        }

        public static AnalyticsResult ItemAcquired(AcquisitionType currencyType, string transactionContext, float amount, string itemId, string itemType, string level)
        {
            return Send("item_acquired", null, "currency_type", currencyType, "transaction_context", transactionContext,
                "amount", amount, "item_id", itemId, "item_type", itemType, "level", level);
        }

        public static AnalyticsResult ItemSpent(AcquisitionType currencyType, string transactionContext, float amount, string itemId, string itemType, string level)
        {
            return Send("item_spent", null, "currency_type", currencyType, "transaction_context", transactionContext,
                "amount", amount, "item_id", itemId, "item_type", itemType, "level", level);
        }

        public static AnalyticsResult AdOffer(bool rewarded, string network, string placementId, IDictionary<string, object> eventData)
        {
            return Send("ad_offer", eventData, "rewarded", rewarded, "network", network, "placement_id", placementId);
        }

        public static AnalyticsResult AdStart(bool rewarded, string network, string placementId, IDictionary<string, object> eventData)
        {
            return Send("ad_start", eventData, "rewarded", rewarded, "network", network, "placement_id", placementId);
        }

        public static AnalyticsResult AdComplete(bool rewarded, string network, string placementId, IDictionary<string, object> eventData)
        {
            return Send("ad_complete", eventData, "rewarded", rewarded, "network", network, "placement_id", placementId);
        }

        public static AnalyticsResult AdSkip(bool rewarded, string network, string placementId, IDictionary<string, object> eventData)
        {
            return Send("ad_skip", eventData, "rewarded", rewarded, "network", network, "placement_id", placementId);
        }

        public static AnalyticsResult PostAdAction(bool rewarded, string network, string placementId, IDictionary<string, object> eventData)
        {
            return Send("post_ad_action", eventData, "rewarded", rewarded, "network", network, "placement_id", placementId);
        }

        // The named arguments come first (a null one is left out), then the caller's data; the caller's
        // dictionary is copied, never changed, because the game keeps filling it after the call.
        private static AnalyticsResult Send(string eventName, IDictionary<string, object> eventData, params object[] namesAndValues)
        {
            var parameters = new Dictionary<string, object>();
            for (var i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                if (namesAndValues[i + 1] != null)
                {
                    parameters[(string)namesAndValues[i]] = namesAndValues[i + 1];
                }
            }
            if (eventData != null)
            {
                foreach (var pair in eventData)
                {
                    parameters[pair.Key] = pair.Value;
                }
            }
            return Analytics.CustomEvent(eventName, parameters);
        }
    }
}

/*
 * Sends each game analytics event to several services at once: Unity Analytics, AppMetrica, and
 * for some events Facebook, AppLovin and Appodeal. Callers reach the component through the static
 * instance set in Awake and call one method per event, such as a level start, an ad view or a
 * purchase. Most methods fill their own reusable parameter dictionary, clearing it first, and pass
 * that same dictionary to each service in turn. Where the Unity call and the AppMetrica call need
 * different data, extra keys are added between the two calls, so the later report carries more
 * fields than the earlier one.
 */
using System.Collections.Generic;
using System.Globalization;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.Analytics;
using Facebook.Unity;
using AppodealAds.Unity.Api;

namespace DalnoRa.Core
{
    public class AnalyticsAll : MonoBehaviour
    {
        /// <summary>
        /// Each event type has its own dictionary, created once and refilled on every call. The
        /// methods that use Add clear it first, because Dictionary.Add throws on a key already
        /// present, so a second call without Clear would fail.
        /// </summary>
        private Dictionary<string, object> level_start_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> level_complete_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> level_fail_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> level_quit_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> level_up_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> push_notification_enable_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> ad_offer_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> ad_start_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> ad_complete_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> ad_skip_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> post_ad_action_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> rating_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> item_spent_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> item_acquired_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> iap_transaction_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> store_item_click_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> social_accept_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> social_share_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> user_signup_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> push_notification_click_customParams = new Dictionary<string, object>();
        /// <summary>
        /// AppLovin.TrackEvent takes string-to-string parameters, so these two dictionaries hold
        /// strings, and numbers are converted with ToString before they are added.
        /// </summary>
        private Dictionary<string, string> applovin_level_up_customParams = new Dictionary<string, string>();
        private Dictionary<string, string> applovin_transaction_customParams = new Dictionary<string, string>();

        private Dictionary<string, object> howManySpinWheel_customParams = new Dictionary<string, object>();
        private Dictionary<string, object> HPMove_customParams = new Dictionary<string, object>();
    
        private Dictionary<string, object> deviceСharacteristics_customParams = new Dictionary<string, object>();




        /// <summary>
        /// Stays null until some AnalyticsAll has run Awake, so any call through it before then
        /// throws a NullReferenceException.
        /// </summary>
        public static AnalyticsAll instance;



        /// <summary>
        /// Assigning in Awake makes the instance available to Start methods in the same scene. If
        /// several components exist, the one whose Awake runs last is the one kept.
        /// </summary>
        void Awake()
        {
            instance = this;
        }
        /// <summary>
        /// Unity gets the name as a screen visit, and AppMetrica gets an event named after the
        /// screen itself, with no parameters.
        /// </summary>
        public void screen_visit(string namePopup)
        {
            AnalyticsEvent.ScreenVisit(namePopup);

            AppMetrica.Instance.ReportEvent(namePopup);

        }
        /// <summary>
        /// The two parts are joined with an underscore, so namePopup "Shop" with item "coins" is
        /// reported to both services as "Shop_coins".
        /// </summary>
        public void screen_visit(string namePopup, string item)
        {
            AnalyticsEvent.ScreenVisit(namePopup + "_" + item);

            AppMetrica.Instance.ReportEvent(namePopup + "_" + item);


        }
        /// <summary>
        /// The three booster flags go to both services. Unity takes the level as its own argument,
        /// so the "level" key is added only after that call and before the AppMetrica report, which
        /// has no such argument.
        /// </summary>
        public void level_start(int name, bool EnergyBall, bool RocketHorizontal, bool RocketVertical)
        {
            level_start_customParams.Clear();
            level_start_customParams.Add(BoosterType.EnergyBall.ToString(), EnergyBall);
            level_start_customParams.Add(BoosterType.RocketHorizontal.ToString(), RocketHorizontal);
            level_start_customParams.Add(BoosterType.RocketVertical.ToString(), RocketVertical);
            AnalyticsEvent.LevelStart(name, level_start_customParams);
            level_start_customParams.Add("level", name);
            AppMetrica.Instance.ReportEvent("level_start", level_start_customParams);
        }
        /// <summary>
        /// Booster flags and the move and booster counts reach both services. "level" and "time"
        /// are added after the Unity call and before the AppMetrica one, as in level_start. Booster
        /// keys are BoosterType member names, so renaming an enum member renames the reported key.
        /// </summary>
        public void level_complete(int name, bool EnergyBall, bool RocketHorizontal, bool RocketVertical, int moves, int movesAdd, int bombAdd, int Lightning, int x2, int Back, int time)
        {
            level_complete_customParams.Clear();
            level_complete_customParams.Add(BoosterType.EnergyBall.ToString(), EnergyBall);
            level_complete_customParams.Add(BoosterType.RocketHorizontal.ToString(), RocketHorizontal);
            level_complete_customParams.Add(BoosterType.RocketVertical.ToString(), RocketVertical);
            level_complete_customParams.Add("moves", moves);
            level_complete_customParams.Add("movesAdd", movesAdd);
            level_complete_customParams.Add("bombAdd", bombAdd);
            level_complete_customParams.Add(BoosterType.Lightning.ToString(), Lightning);
            level_complete_customParams.Add(BoosterType.x2.ToString(), x2);
            level_complete_customParams.Add(BoosterType.Back.ToString(), Back);
            AnalyticsEvent.LevelComplete(name, level_complete_customParams);
            level_complete_customParams.Add("level", name);
            level_complete_customParams.Add("time", time);
            AppMetrica.Instance.ReportEvent("level_complete", level_complete_customParams);
        }
        /// <summary>
        /// Has the same layout as level_complete, except that typeDeath is stored as its enum name
        /// where level_complete stores the move count.
        /// </summary>
        public void level_fail(int name, bool EnergyBall, bool RocketHorizontal, bool RocketVertical, TypeDeath typeDeath, int movesAdd, int bombAdd, int Lightning, int x2, int Back, int time)
        {
            level_fail_customParams.Clear();
            level_fail_customParams.Add(BoosterType.EnergyBall.ToString(), EnergyBall);
            level_fail_customParams.Add(BoosterType.RocketHorizontal.ToString(), RocketHorizontal);
            level_fail_customParams.Add(BoosterType.RocketVertical.ToString(), RocketVertical);
            level_fail_customParams.Add("TypeDeath", typeDeath.ToString());
            level_fail_customParams.Add("movesAdd", movesAdd);
            level_fail_customParams.Add("bombAdd", bombAdd);
            level_fail_customParams.Add(BoosterType.Lightning.ToString(), Lightning);
            level_fail_customParams.Add(BoosterType.x2.ToString(), x2);
            level_fail_customParams.Add(BoosterType.Back.ToString(), Back);
            AnalyticsEvent.LevelFail(name, level_fail_customParams);
            level_fail_customParams.Add("level", name);
            level_fail_customParams.Add("time", time);
            AppMetrica.Instance.ReportEvent("level_fail", level_fail_customParams);
        }
        /// <summary>
        /// Uses the same keys, in the same order, as level_complete, reported as a quit.
        /// </summary>
        public void level_quit(int name, bool EnergyBall, bool RocketHorizontal, bool RocketVertical, int moves, int movesAdd, int bombAdd, int Lightning, int x2, int Back, int time)
        {
            level_quit_customParams.Clear();
            level_quit_customParams.Add(BoosterType.EnergyBall.ToString(), EnergyBall);
            level_quit_customParams.Add(BoosterType.RocketHorizontal.ToString(), RocketHorizontal);
            level_quit_customParams.Add(BoosterType.RocketVertical.ToString(), RocketVertical);
            level_quit_customParams.Add("moves", moves);
            level_quit_customParams.Add("movesAdd", movesAdd);
            level_quit_customParams.Add("bombAdd", bombAdd);
            level_quit_customParams.Add(BoosterType.Lightning.ToString(), Lightning);
            level_quit_customParams.Add(BoosterType.x2.ToString(), x2);
            level_quit_customParams.Add(BoosterType.Back.ToString(), Back);
            AnalyticsEvent.LevelQuit(name, level_quit_customParams);
            level_quit_customParams.Add("level", name);
            level_quit_customParams.Add("time", time);
            AppMetrica.Instance.ReportEvent("level_quit", level_quit_customParams);
        }


        public void level_up(int name)
        {
            AnalyticsEvent.LevelUp(name);

            level_up_customParams.Clear();
            // The indexer is used here instead of Add, so a leftover key could not throw. The same
            // dictionary then goes to both Facebook and AppMetrica, so AppMetrica's level_up event
            // also carries the key "fb_level".
            level_up_customParams["fb_level"] = name;
            FB.LogAppEvent(
                "fb_mobile_level_achieved",
                parameters: level_up_customParams
            );
            AppMetrica.Instance.ReportEvent("level_up", level_up_customParams);

            applovin_level_up_customParams.Clear();
            // AppLovin receives the level as text, so level 12 is sent as "12" under "level_id".
            applovin_level_up_customParams.Add("level_id", name.ToString());
            AppLovin.TrackEvent("level", applovin_level_up_customParams);
        }

        /// <summary>
        /// Only Unity Analytics receives this event.
        /// </summary>
        public void first_interaction()
        {
            AnalyticsEvent.FirstInteraction();
        }
        public void push_notification_enable(bool status)
        {
            push_notification_enable_customParams.Clear();
            // The status stays a bool, so both services get the same boolean value.
            push_notification_enable_customParams.Add("status", status);
            AnalyticsEvent.PushNotificationEnable(push_notification_enable_customParams);
            AppMetrica.Instance.ReportEvent("push_notification_enable", push_notification_enable_customParams);
        }

        /// <summary>
        /// Unity takes the id as its own argument, while AppMetrica gets it under the key "id".
        /// </summary>
        public void push_notification_click(string id)
        {
            AnalyticsEvent.PushNotificationClick(id);

            push_notification_click_customParams.Clear();
            push_notification_click_customParams.Add("id", id);
            AppMetrica.Instance.ReportEvent("push_notification_click", push_notification_click_customParams);
        }

        /// <summary>
        /// The network is reported by its enum name, to Unity directly and to AppMetrica under
        /// "authorizationNetwork".
        /// </summary>
        public void user_signup(AuthorizationNetwork authorizationNetwork)
        {



            AnalyticsEvent.UserSignup(authorizationNetwork.ToString());

            user_signup_customParams.Clear();
            user_signup_customParams.Add("authorizationNetwork", authorizationNetwork.ToString());
            AppMetrica.Instance.ReportEvent("user_signup", user_signup_customParams);
        }

        /// <summary>
        /// Both enums are reported by their names. social_accept uses the same keys and differs
        /// only in the event names sent.
        /// </summary>
        public void social_share(ShareType shareType, SocialNetwork socialNetwork)
        {
            AnalyticsEvent.SocialShare(shareType.ToString(), socialNetwork.ToString());

            social_share_customParams.Clear();
            social_share_customParams.Add("shareType", shareType.ToString());
            social_share_customParams.Add("socialNetwork", socialNetwork.ToString());
            AppMetrica.Instance.ReportEvent("social_share", social_share_customParams);
        }

        public void social_accept(ShareType shareType, SocialNetwork socialNetwork)
        {
            AnalyticsEvent.SocialShareAccept(shareType.ToString(), socialNetwork.ToString());

            social_accept_customParams.Clear();
            social_accept_customParams.Add("shareType", shareType.ToString());
            social_accept_customParams.Add("socialNetwork", socialNetwork.ToString());
            AppMetrica.Instance.ReportEvent("social_accept", social_accept_customParams);
        }

        /// <summary>
        /// Unity gets the store type, while AppMetrica gets only the event name, without the store
        /// type.
        /// </summary>
        public void store_opened(StoreType storeType)
        {
            AnalyticsEvent.StoreOpened(storeType);

            AppMetrica.Instance.ReportEvent("store_opened");
        }

        /// <summary>
        /// storeType goes to Unity as the enum value and to AppMetrica as its name string.
        /// </summary>
        public void store_item_click(StoreType storeType, string itemId)
        {
            AnalyticsEvent.StoreItemClick(storeType, itemId);

            store_item_click_customParams.Clear();
            store_item_click_customParams.Add("storeType", storeType.ToString());
            store_item_click_customParams.Add("itemId", itemId);
            AppMetrica.Instance.ReportEvent("store_item_click", store_item_click_customParams);
        }

        /// <summary>
        /// The level reaches Unity as a string and AppMetrica as an int under "level". Context and
        /// item type are sent as enum names to both.
        /// </summary>
        public void iap_transaction(TransactionContext transactionContext, float price, string itemId, int level, ItemType itemType)
        {
            AnalyticsEvent.IAPTransaction(transactionContext.ToString(), price, itemId, itemType.ToString(), level.ToString());

            iap_transaction_customParams.Clear();
            iap_transaction_customParams.Add("transactionContext", transactionContext.ToString());
            iap_transaction_customParams.Add("price", price);
            iap_transaction_customParams.Add("itemId", itemId);
            iap_transaction_customParams.Add("itemType", itemType.ToString());
            iap_transaction_customParams.Add("level", level);
            AppMetrica.Instance.ReportEvent("iap_transaction", iap_transaction_customParams);
        }

        /// <summary>
        /// Currency type, context, amount, item and level are reported to both services. Enums
        /// become their names for AppMetrica, and the level is a string for Unity but an int for
        /// AppMetrica.
        /// </summary>
        public void item_acquired(AcquisitionType currencyType, TransactionContext transactionContext, float amount,
            string itemId, float balance, int level, ItemType itemType)
        {
            AnalyticsEvent.ItemAcquired(currencyType, transactionContext.ToString(), amount, itemId, itemType.ToString(), level.ToString());

            item_acquired_customParams.Clear();
            item_acquired_customParams.Add("currencyType", currencyType.ToString());
            item_acquired_customParams.Add("transactionContext", transactionContext.ToString());
            item_acquired_customParams.Add("amount", amount);
            item_acquired_customParams.Add("itemId", itemId);
            item_acquired_customParams.Add("itemType", itemType.ToString());
            item_acquired_customParams.Add("level", level);
            AppMetrica.Instance.ReportEvent("item_acquired", item_acquired_customParams);
        }

        /// <summary>
        /// Matches item_acquired key for key, but is reported as spending.
        /// </summary>
        public void item_spent(AcquisitionType currencyType, TransactionContext transactionContext, float amount,
            string itemId, float balance, int level, ItemType itemType)
        {
            AnalyticsEvent.ItemSpent(currencyType, transactionContext.ToString(), amount, itemId,itemType.ToString(), level.ToString());

            item_spent_customParams.Clear();
            item_spent_customParams.Add("currencyType", currencyType.ToString());
            item_spent_customParams.Add("transactionContext", transactionContext.ToString());
            item_spent_customParams.Add("amount", amount);
            item_spent_customParams.Add("itemId", itemId);
            item_spent_customParams.Add("itemType", itemType.ToString());
            item_spent_customParams.Add("level", level);
            AppMetrica.Instance.ReportEvent("item_spent", item_spent_customParams);
        }





        /// <summary>
        /// The ad type and source go into the dictionary shared by both services. network and
        /// placementId, null by default, are passed only to Unity and never added for AppMetrica.
        /// </summary>
        public void ad_offer(bool rewarded, TypeAd typeAd, FromAd fromAd, string network = null, string placementId = null)
        {

            ad_offer_customParams.Clear();
            ad_offer_customParams.Add("TypeAd", typeAd.ToString());
            ad_offer_customParams.Add("FromAd", fromAd.ToString());
            AnalyticsEvent.AdOffer(rewarded, network, placementId, ad_offer_customParams);
            AppMetrica.Instance.ReportEvent("ad_offer", ad_offer_customParams);
 

        }

        /// <summary>
        /// Repeats ad_offer's layout: TypeAd and FromAd names for both services, and network and
        /// placement for Unity alone. ad_complete, ad_skip and post_ad_action follow the same
        /// pattern.
        /// </summary>
        public void ad_start(bool rewarded, TypeAd typeAd, FromAd fromAd, string network = null, string placementId = null)
        {
            ad_start_customParams.Clear();
            ad_start_customParams.Add("TypeAd", typeAd.ToString());
            ad_start_customParams.Add("FromAd", fromAd.ToString());
            AnalyticsEvent.AdStart(rewarded, network, placementId, ad_start_customParams);
            AppMetrica.Instance.ReportEvent("ad_start", ad_start_customParams);
        }

        public void ad_complete(bool rewarded, TypeAd typeAd, FromAd fromAd, string network = null,
        string placementId = null)
        {
            ad_complete_customParams.Clear();
            ad_complete_customParams.Add("TypeAd", typeAd.ToString());
            ad_complete_customParams.Add("FromAd", fromAd.ToString());
            AnalyticsEvent.AdComplete(rewarded, network, placementId, ad_complete_customParams);
            AppMetrica.Instance.ReportEvent("ad_complete", ad_complete_customParams);


        }
        public void ad_skip(bool rewarded, TypeAd typeAd, FromAd fromAd, string network = null, string placementId = null)
        {
            ad_skip_customParams.Clear();
            ad_skip_customParams.Add("TypeAd", typeAd.ToString());
            ad_skip_customParams.Add("FromAd", fromAd.ToString());
            AnalyticsEvent.AdSkip(rewarded, network, placementId, ad_skip_customParams);
            AppMetrica.Instance.ReportEvent("ad_skip", ad_skip_customParams);
        }

        public void post_ad_action(bool rewarded, TypeAd typeAd, FromAd fromAd, string network = null, string placementId = null)
        {
            post_ad_action_customParams.Clear();
            post_ad_action_customParams.Add("TypeAd", typeAd.ToString());
            post_ad_action_customParams.Add("FromAd", fromAd.ToString());
            AnalyticsEvent.PostAdAction(rewarded, network, placementId, post_ad_action_customParams);
            AppMetrica.Instance.ReportEvent("post_ad_action", post_ad_action_customParams);
        }






        /// <summary>
        /// Reports one purchase as revenue to four services. The decimal price is cast to double
        /// for AppMetrica and Appodeal, which can lose precision beyond double range. AppLovin gets
        /// it as text with a decimal point, whatever the device's culture.
        /// </summary>
        public void transaction(string productId, decimal price, string currency)
        {
            Analytics.Transaction(productId, price, currency);

            // AppMetrica revenue and Appodeal both get the price cast to double, while Unity
            // Analytics receives the original decimal.
            var revenue = new YandexAppMetricaRevenue((double)price, currency);
            AppMetrica.Instance.ReportRevenue(revenue);

            Appodeal.trackInAppPurchase((double)price, currency);

            applovin_transaction_customParams.Clear();
            applovin_transaction_customParams.Add("amount", price.ToString(CultureInfo.InvariantCulture));
            applovin_transaction_customParams.Add("currency", currency);
            AppLovin.TrackEvent("iap", applovin_transaction_customParams);
        }



        /// <summary>
        /// Uses Unity's generic custom event API under the name "rating", with the same dictionary
        /// then sent to AppMetrica.
        /// </summary>
        public void rating(int value)
        {
            rating_customParams.Clear();
            rating_customParams.Add("value", value);
            Analytics.CustomEvent("rating", rating_customParams);
            AppMetrica.Instance.ReportEvent("rating", rating_customParams);
        }

        public void like_facebook()
        {
            // Carries no parameters for either service.
            Analytics.CustomEvent("like_facebook");
            AppMetrica.Instance.ReportEvent("like_facebook");
        }

        /// <summary>
        /// Both counts are reported unchanged under their own names to Unity and AppMetrica.
        /// </summary>
        public void howManySpinWheel(int spinNumber, int spinTotal)
        {



            howManySpinWheel_customParams.Clear();
            howManySpinWheel_customParams.Add("spinNumber", spinNumber);
            howManySpinWheel_customParams.Add("spinTotal", spinTotal);
            Analytics.CustomEvent("howManySpinWheel", howManySpinWheel_customParams);
            AppMetrica.Instance.ReportEvent("howManySpinWheel", howManySpinWheel_customParams);
        }


        /// <summary>
        /// The level, move, hp and balls values are sent unchanged, with the same four keys
        /// reaching both services.
        /// </summary>
        public void HPMove(int level, int move, int hp, int balls)
        {


            HPMove_customParams.Clear();
            HPMove_customParams.Add("level", level);
            HPMove_customParams.Add("move", move);
            HPMove_customParams.Add("hp", hp);
            HPMove_customParams.Add("balls", balls);
            Analytics.CustomEvent("HPMove", HPMove_customParams);
            AppMetrica.Instance.ReportEvent("HPMove", HPMove_customParams);
        }


        /// <summary>
        /// Only AppMetrica receives this, and the value is part of the event name instead of a
        /// parameter. Value 3 gives the event "Complexity-3", so each value shows up as a separate
        /// event.
        /// </summary>
        public void Complexity(int value) 
        {
            AppMetrica.Instance.ReportEvent("Complexity-" + value);
        }

        /// <summary>
        /// Reads the graphics device name, graphics memory size, processor count and processor
        /// frequency from Unity's SystemInfo at call time. It sends them only to AppMetrica, with
        /// the numbers converted to strings. SystemInfo gives memory in megabytes and frequency in
        /// megahertz.
        /// </summary>
        public void DeviceСharacteristics()
        {
            deviceСharacteristics_customParams.Clear();
            deviceСharacteristics_customParams.Add("graphicsDeviceName", SystemInfo.graphicsDeviceName);
            deviceСharacteristics_customParams.Add("graphicsMemorySize", SystemInfo.graphicsMemorySize.ToString());
            deviceСharacteristics_customParams.Add("processorCount", SystemInfo.processorCount.ToString());
            deviceСharacteristics_customParams.Add("processorFrequency", SystemInfo.processorFrequency.ToString());
            AppMetrica.Instance.ReportEvent("DeviceСharacteristics", deviceСharacteristics_customParams);
        }












    }


}

/*
 * A single object that lives across scene loads and holds the game's subsystems and configuration.
 * Other classes reach it through the static instance, for example LivesSystem for coins and
 * SafeSystem for its own checks. Awake keeps the first copy and destroys any later one. It then
 * takes the lives, coins, sale and safe components from the same GameObject, loads the game
 * configuration JSON with FullSerializer and adds booster amounts and costs from Core.Variables.
 * On wake and on each pause change it reports a notification click if the app was opened from one.
 */
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using FullSerializer;
using UnityEngine.Events;
using DalnoRa.Common;
using DalnoRa.Game.UI;
using Assets.SimpleAndroidNotifications;
using DalnoRa.Game.Popups;


namespace DalnoRa.Game.Common
{
    /// <summary>
    /// This is the main class of this project.
    /// </summary>
    public class PuzzleMatchManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first Awake. Anything that reads it earlier gets null.
        /// </summary>
        public static PuzzleMatchManager instance;
        
        public GameConfiguration gameConfig;
        public LivesSystem livesSystem;
        public CoinsSystem coinsSystem;
        public SaleSystem saleSystem;
        public SafeSystem safeSystem;
        public IapManager IapManager;

        public Font OpenSansExtraBold;
        public Font PoetsenOneRegular;
        public Font font;
        public bool EnergyBall = false;
        public bool RocketHorizontal = false;
        public bool RocketVertical = false;
        public bool notLife;
        public bool notLevel;
        public RTL rtl = null;

        public int levelAmount = 0;
        public int ballAmount = 0;
        public string gameUrl = "market://details?id=com.example.tilesballs";
        public string email = "support@mail.example";
        public string conditionsURL = "";
        public string policyURL = "";
        public string Language;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
                // The return stops a duplicate from overwriting the fields of the surviving copy.
                return;
            }
            DontDestroyOnLoad(gameObject);
            // GetComponent looks only on this GameObject, so each system must sit beside the
            // manager.
            livesSystem = GetComponent<LivesSystem>();
            coinsSystem = GetComponent<CoinsSystem>();
            saleSystem = GetComponent<SaleSystem>();
            safeSystem = GetComponent<SafeSystem>();
            var serializer = new fsSerializer();
            gameConfig = FileUtils.LoadJsonFile<GameConfiguration>(serializer, "game_configuration");
            // This must run after loading, because it adds entries into the loaded configuration.
            // Each booster key is added once per call, so it runs only once here.
            GameConfiguration();
            OpenSansExtraBold = Resources.Load<Font>("Fonts/OpenSans-ExtraBold");
            PoetsenOneRegular = Resources.Load<Font>("Fonts/PoetsenOne-Regular");
            // A notification callback is present when the app was launched by tapping a
            // notification, and its id is sent to analytics.
            if (NotificationManager.GetNotificationCallback() != null)
            {
                AnalyticsAll.instance.push_notification_click(NotificationManager.GetNotificationCallback().Id.ToString());
            }
            
            Hellmade.Net.EazyNetChecker.ShowDebug = false;
            // Connectivity checks start with their debug output turned off.
            Hellmade.Net.EazyNetChecker.StartConnectionCheck();
        }

        public void GameConfiguration()
        {
            gameConfig.ingameBoosterAmount.Add(BoosterType.EnergyBall, Core.Variables.EnergyBallExtra);
            gameConfig.ingameBoosterAmount.Add(BoosterType.RocketHorizontal, Core.Variables.RocketHorizontalExtra);
            gameConfig.ingameBoosterAmount.Add(BoosterType.RocketVertical, Core.Variables.RocketVerticalExtra);
            gameConfig.ingameBoosterAmount.Add(BoosterType.Lightning, Core.Variables.LightningExtra);
            gameConfig.ingameBoosterAmount.Add(BoosterType.x2, Core.Variables.x2Extra);
            gameConfig.ingameBoosterAmount.Add(BoosterType.Back, Core.Variables.BackExtra);
            
            gameConfig.ingameBoosterCost.Add(BoosterType.EnergyBall, Core.Variables.EnergyBallCost);
            gameConfig.ingameBoosterCost.Add(BoosterType.RocketHorizontal, Core.Variables.RocketHorizontalCost);
            gameConfig.ingameBoosterCost.Add(BoosterType.RocketVertical, Core.Variables.RocketVerticalCost);
            gameConfig.ingameBoosterCost.Add(BoosterType.Lightning, Core.Variables.LightningCost);
            gameConfig.ingameBoosterCost.Add(BoosterType.x2, Core.Variables.x2Cost);
            gameConfig.ingameBoosterCost.Add(BoosterType.Back, Core.Variables.BackCost);
        }

        public void OnApplicationPause(bool pause)
        {
            // This runs on both pause and resume, so a click can be reported more than once.
            if (NotificationManager.GetNotificationCallback() != null)
            {
                AnalyticsAll.instance.push_notification_click(NotificationManager.GetNotificationCallback().Id.ToString());
            }
        }
    }
}

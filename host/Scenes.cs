// The scene builders: each creates the root objects that its scene's code expects, with the
// prefabs and settings the inspector would hold. Art and layout are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoRa.Common;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using DalnoRa.Game.UI;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;

namespace DalnoRa.Host
{
    public static class Scenes
    {
        public const string Splash = "Loader";

        static readonly string[] soundNames = { "Button", "RandomBall", "RewardVideo", "Rain", "Lightning", "LineBack", "Remove3Lines", "X2" };

        public static void Register()
        {
            Engine.RegisterScene(Splash, BuildSplash);
            Engine.RegisterScene("HomeScene", BuildHome);
            Engine.RegisterScene("GameScene", GameSceneBuilder.Build);
        }

        static void Camera()
        {
            GameObject cam = Make.Child(null, "Main Camera", typeof(Camera));
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
        }

        static void BuildSplash()
        {
            Camera();
            Make.Child(null, "SetFps", typeof(SetFps));
            Loader loader = Make.Child(null, "Loader").AddComponent<Loader>();
            Make.Set(loader, "popupManager", PopupManagerPrefab().GetComponent<PopupManager>());
            Make.Set(loader, "gameManager", ManagerPrefab().GetComponent<PuzzleMatchManager>());
            Make.Set(loader, "initialization", Make.Done(Make.Prefab("Initialization", typeof(Initialization))).GetComponent<Initialization>());
            Make.Set(loader, "gdrp", GdprPrefab().GetComponent<GDRP>());
            Make.Set(loader, "whenOpenPopup", Make.Prefab("WhenOpenPopup", typeof(WhenOpenPopup)).GetComponent<WhenOpenPopup>());
            Make.Done(loader.gameObject);
        }

        static GameObject GdprPrefab()
        {
            GameObject gdpr = Make.Prefab("GDRP", typeof(Canvas), typeof(GDRP));
            GameObject window = Make.Child(gdpr, "GdprWindow");
            Make.Set(Make.Child(window, "GdprText", typeof(Text), typeof(LangText)).GetComponent<LangText>(), "key", "text_GDPR_popup");
            Make.Set(gdpr.GetComponent<GDRP>(), "window", window);
            Make.Set(gdpr.GetComponent<GDRP>(), "acceptButton", Make.Child(window, "AcceptButton", typeof(AnimatedButton)).GetComponent<AnimatedButton>());
            return Make.Done(gdpr);
        }

        /// The manager object with the systems beside it; the order of the components is the order of
        /// their Awake calls.
        static GameObject ManagerPrefab()
        {
            GameObject go = Make.Prefab("PuzzleMatchManager", typeof(AnalyticsAll), typeof(PuzzleMatchManager), typeof(Variables),
                typeof(LivesSystem), typeof(CoinsSystem), typeof(SaleSystem), typeof(SafeSystem), typeof(LangManager),
                typeof(SoundManager), typeof(RemoteTuningVariables), typeof(FbLike), typeof(IapManager), typeof(AboutPurchased));
            PuzzleMatchManager manager = go.GetComponent<PuzzleMatchManager>();
            manager.IapManager = go.GetComponent<IapManager>();
            manager.livesSystem = go.GetComponent<LivesSystem>();
            manager.coinsSystem = go.GetComponent<CoinsSystem>();
            manager.saleSystem = go.GetComponent<SaleSystem>();
            manager.safeSystem = go.GetComponent<SafeSystem>();
            manager.conditionsURL = "https://example.com/conditions";
            manager.policyURL = "https://example.com/policy";
            manager.levelAmount = Make.CountFiles("Levels");
            manager.ballAmount = Make.CountFiles("Ball");
            SoundManager sound = go.GetComponent<SoundManager>();
            Make.Set(sound, "sounds", soundNames.Select(n => new AudioClip { name = n }).ToList());
            GameObject pool = Make.Child(go, "SoundFxPool", typeof(ObjectPool));
            GameObject soundFx = Make.Prefab("SoundFx", typeof(AudioSource), typeof(SoundFx), typeof(PooledObject));
            Make.Set(pool.GetComponent<ObjectPool>(), "prefab", soundFx);
            Make.Set(sound, "soundFxPool", pool.GetComponent<ObjectPool>());
            return Make.Done(go);
        }

        static GameObject PopupManagerPrefab()
        {
            GameObject go = Make.Prefab("PopupManager", typeof(PopupManager));
            PopupManager manager = go.GetComponent<PopupManager>();
            GameObject panel = Make.Child(go, "Panel", typeof(RectTransform), typeof(Image));
            panel.SetActive(false);
            Make.Set(manager, "panel", panel);
            Make.Set(manager, "dark", new Color(0, 0, 0, 0.6f));
            Make.Set(manager, "light", new Color(0, 0, 0, 0));
            PopupList list = ScriptableObject.CreateInstance<PopupList>();
            list.Popups = Popups.All();
            Make.Set(manager, "popupList", list);
            return Make.Done(go);
        }

        static void BuildHome()
        {
            Camera();
            GameObject music = Make.Child(null, "BackgroundMusic", typeof(AudioSource), typeof(BackgroundMusic));
            GameObject canvas = Make.Child(null, "Canvas", typeof(RectTransform), typeof(Canvas), typeof(HomeScene));
            HomeScene home = canvas.GetComponent<HomeScene>();
            Make.Set(home, "canvas", canvas.GetComponent<Canvas>());
            Make.Set(home, "soundButton", SwapButton(canvas, "SoundButton", home, "OnSoundButtonPressed"));
            Make.Set(home, "musicButton", SwapButton(canvas, "MusicButton", home, "OnMusicButtonPressed"));
            Make.Set(home, "shopBallButton", Make.Child(canvas, "ShopBallButton", typeof(AnimatedButton)));
            Make.Child(canvas, "PlayButton", typeof(PlayButton));
            GameObject lives = Make.Child(canvas, "BuyLivesBar", typeof(BuyLivesBar));
            Make.Set(lives.GetComponent<BuyLivesBar>(), "homeScene", home);
            GameObject plus = Make.Child(lives, "buttonplus", typeof(AnimatedButton));
            plus.GetComponent<AnimatedButton>().onClick.AddListener(lives.GetComponent<BuyLivesBar>().OnBuyButtonPressed);
            Make.Set(lives.GetComponent<BuyLivesBar>(), "buttonplus", plus);
            GameObject livesPanel = Make.Child(lives, "panelNumLivesText");
            Make.Set(lives.GetComponent<BuyLivesBar>(), "panelNumLivesText", livesPanel);
            Make.Set(lives.GetComponent<BuyLivesBar>(), "numLivesText", Make.Child(livesPanel, "numLivesText", typeof(Text)).GetComponent<Text>());
            Make.Child(canvas, "FbButton", typeof(FbButton));
            GameObject safe = Make.Child(canvas, "SafeButton", typeof(AnimatedButton), typeof(SafeButton));
            Make.Set(safe.GetComponent<SafeButton>(), "scene", home);
            safe.GetComponent<AnimatedButton>().onClick.AddListener(safe.GetComponent<SafeButton>().OnButtonPressed);
            GameObject sale = Make.Child(canvas, "SaleButton", typeof(AnimatedButton), typeof(SaleButton));
            Make.Set(sale.GetComponent<SaleButton>(), "sale", sale);
            sale.GetComponent<AnimatedButton>().onClick.AddListener(sale.GetComponent<SaleButton>().OnButtonPressed);
            GameObject vip = Make.Child(canvas, "VipButton", typeof(AnimatedButton), typeof(VipButton));
            Make.Set(vip.GetComponent<VipButton>(), "button", vip);
            GameObject vipTime = Make.Child(vip, "timePanel");
            Make.Set(vip.GetComponent<VipButton>(), "timePanel", vipTime);
            Make.Set(vip.GetComponent<VipButton>(), "time", Make.Child(vipTime, "time", typeof(Text)).GetComponent<Text>());
            vip.GetComponent<AnimatedButton>().onClick.AddListener(vip.GetComponent<VipButton>().OnButtonPressed);
            GameObject ad = Make.Child(canvas, "RewardedAdButton", typeof(Animator), typeof(AnimatedButton), typeof(RewardedAdButton));
            Make.Set(ad.GetComponent<RewardedAdButton>(), "activate", true);
            Make.Set(ad.GetComponent<RewardedAdButton>(), "button", ad);
            ad.GetComponent<AnimatedButton>().onClick.AddListener(ad.GetComponent<RewardedAdButton>().OnButtonPressed);
            GameObject spin = Make.Child(canvas, "SpinButtonAdv", typeof(AnimatedButton), typeof(SpinButtonAdv));
            spin.GetComponent<AnimatedButton>().onClick.AddListener(home.OnSpinButtonPressed);
            Make.Done(music);
            Make.Done(canvas);
        }

        /// A sound or music button: its click calls the scene's toggle and swaps its own sprite.
        static AnimatedButton SwapButton(GameObject parent, string name, HomeScene home, string method)
        {
            GameObject go = Make.Child(parent, name, typeof(Image), typeof(SpriteSwapper), typeof(AnimatedButton), typeof(ClickCall), typeof(ClickCall));
            ClickCall[] calls = go.GetComponents<ClickCall>();
            calls[0].target = home;
            calls[0].method = method;
            calls[1].target = go.GetComponent<SpriteSwapper>();
            calls[1].method = "SwapSprite";
            return go.GetComponent<AnimatedButton>();
        }
    }
}

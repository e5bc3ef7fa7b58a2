// The popup prefabs that the PopupManager's list holds, by the names the game opens them with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.UI;
using GarvaVex;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Host
{
    public static class Popups
    {
        public static List<GameObject> All()
        {
            var list = new List<GameObject>
            {
                Settings(),
                Language(),
                Texts(Popup("InfoPopup", typeof(InfoPopup)), "cap_header_info_popup", "conditions", "privacy_policy"),
                Popup("AlertPopup", typeof(AlertPopup)),
                Alert("NotActiveBoosterPopup", "cap_header_not_active_booster_popup", "text_not_active_booster_popup"),
                Alert("NoVideoPopup", null, "novideo_text_alert_popup"),
                Alert("InternetErroePopup", "cap_header_internet_error_popup", "text_internet_error_popup"),
                Popup("LoadingPopup", typeof(LoadingPopup)),
                Popup("GiftPopup", typeof(GiftPopup)),
                Texts(Popup("ExitExitGamePopup", typeof(ExitExitGamePopup)), "text_exit_exit_game_popup"),
                Popup("BuyLivesPopup", typeof(BuyLivesPopup)),
                Popup("AllLevelsPassedPopup", typeof(AllLevelsPassedPopup)),
                StartGame(),
                Texts(Popup("WinPopup", typeof(WinPopup)), "cap_header_win_popup", "text_win_popup"),
                Texts(Popup("LosePopup", typeof(LosePopup)), "cap_header_lose_popup"),
                Continue(),
                Texts(Popup("ExitGamePopup", typeof(ExitGamePopup)), "text_exit_game_popup"),
                Pause(),
                Texts(Popup("FbLikePopup", typeof(FbLikePopup)), "cap_header_fb_like_popup"),
                Popup("VipPopup", typeof(VipPopup)),
                Popup("VipGiftPopup", typeof(VipGiftPopup)),
                Popup("NotActiveBallShopPopup", typeof(NotActiveBallShopPopup)),
                Popup("BuyBoostersPopup", typeof(BuyBoostersPopup)),
                BuyCoins(),
                Texts(Popup("BoosterOpenPopup", typeof(BoosterOpenPopup)), "cap_header_booster_open_popup"),
                DailyReward(),
                ShopBalls(),
                Safe(),
                Sale("Sale300Popup", "sale2"),
                Sale("Sale150Popup", "sale1"),
                Spin(),
                Popup("TutorialPopup", typeof(TutorialPopup)),
            };
            // A prefab holds no scene: a popup's scene fields (parentScene, set when it opens) get no
            // placeholder BaseScene, which FindObjectOfType<BaseScene> would find while it is open.
            foreach (BaseScene placeholder in list.SelectMany(go => go.GetComponentsInChildren<BaseScene>(true)))
                UnityEngine.Object.DestroyImmediate(placeholder.gameObject);
            return list;
        }

        static GameObject Popup(string name, params Type[] components)
        {
            GameObject go = Make.Prefab(name, typeof(RectTransform));
            foreach (Type t in components)
                go.AddComponent(t);
            return Make.Done(go);
        }

        /// Texts of the prefab that LangText fills with these keys (the lowercased names of its keys).
        static GameObject Texts(GameObject go, params string[] keys)
        {
            foreach (string key in keys)
                LangTextChild(go, key);
            return go;
        }

        static Text LangTextChild(GameObject go, string key)
        {
            GameObject child = Make.Child(go, key, typeof(Text), typeof(LangText));
            LangText text = child.GetComponent<LangText>();
            Make.Set(text, "key", Enum.Parse(typeof(LangText).GetNestedType("textKey", BindingFlags.NonPublic), key));
            Make.Done(child);
            return child.GetComponent<Text>();
        }

        /// An AlertPopup whose title and body are texts of these keys (null: a blank one).
        static GameObject Alert(string name, string title, string body)
        {
            GameObject go = Make.Prefab(name, typeof(RectTransform), typeof(AlertPopup));
            if (title != null)
                Make.Set(go.GetComponent<AlertPopup>(), "titleText", LangTextChild(go, title));
            if (body != null)
                Make.Set(go.GetComponent<AlertPopup>(), "bodyText", LangTextChild(go, body));
            return Make.Done(go);
        }

        /// The settings: its three switches are sliders (0 off, 1 on; drawn on) wired to the popup's
        /// callbacks, and five rating smileys.
        static GameObject Settings()
        {
            GameObject go = Make.Prefab("SettingsPopup", typeof(RectTransform), typeof(SettingsPopup));
            SettingsPopup popup = go.GetComponent<SettingsPopup>();
            Texts(go, "cap_header_settings_popup", "sounds", "music", "notifications", "buttons_send", "buttons_restore_purchases");
            foreach (string name in new[] { "soundSlider", "musicSlider", "notificationsSlider" })
            {
                GameObject slider = Make.Child(go, name, typeof(Slider), typeof(SliderCall));
                slider.GetComponent<Slider>().value = 1;
                slider.GetComponent<SliderCall>().target = popup;
                slider.GetComponent<SliderCall>().method = "On" + char.ToUpper(name[0]) + name.Substring(1) + "ValueChanged";
                Make.Set(popup, name, slider.GetComponent<Slider>());
            }
            var smiley = new Image[5];
            for (int i = 0; i < smiley.Length; i++)
                smiley[i] = Make.Child(go, "Smiley" + (i + 1), typeof(Image)).GetComponent<Image>();
            Make.Set(popup, "smiley", smiley);
            return Make.Done(go);
        }

        /// The language popup: a button a language, each with the Animator that LangSelection plays.
        static GameObject Language()
        {
            GameObject go = Make.Prefab("LanguagePopup", typeof(RectTransform), typeof(AlertPopup), typeof(LangSelection));
            Make.Set(go.GetComponent<AlertPopup>(), "titleText", LangTextChild(go, "cap_header_language_popup"));
            string[] fields = { "but_en", "but_ru", "but_fr", "but_de", "but_it", "but_sp", "but_ar", "but_pt", "but_tr", "but_id" };
            string[] languages = { "English", "Russian", "French", "German", "Italian", "Spanish", "Arabic", "Portuguese", "Turkish", "Indonesian" };
            for (int i = 0; i < fields.Length; i++)
            {
                GameObject button = Make.Child(go, languages[i], typeof(Animator), typeof(AnimatedButton), typeof(LanguageButton));
                button.GetComponent<LanguageButton>().language = languages[i];
                Make.Set(go.GetComponent<LangSelection>(), fields[i], button.GetComponent<Animator>());
            }
            return Make.Done(go);
        }

        static GameObject StartGame()
        {
            GameObject go = Popup("StartGamePopup", typeof(StartGamePopup));
            var buttons = new List<BuyBoosterButton>();
            foreach (BoosterType type in new[] { BoosterType.EnergyBall, BoosterType.RocketHorizontal, BoosterType.RocketVertical })
            {
                buttons.Add(BoosterButton(go, type));
            }
            Make.Set(go.GetComponent<StartGamePopup>(), "buyBoosterButtons", buttons);
            return Make.Done(go);
        }

        /// A booster button of the start popup: its press chooses or buys the booster; the count and
        /// the check mark are in its groups.
        static BuyBoosterButton BoosterButton(GameObject popup, BoosterType type)
        {
            GameObject go = Make.Child(popup, type + "Button", typeof(AnimatedButton), typeof(ClickCall), typeof(BuyBoosterButton));
            BuyBoosterButton button = go.GetComponent<BuyBoosterButton>();
            button.boosterType = type;
            go.GetComponent<ClickCall>().target = button;
            go.GetComponent<ClickCall>().method = "OnButtonPressed";
            button.amountGroup = Make.Child(go, "amountGroup");
            Make.Set(button, "amountText", Make.Child(button.amountGroup, "amountText", typeof(Text)).GetComponent<Text>());
            button.selectedGroup = Make.Child(go, "selectedGroup");
            button.selectedGroup.SetActive(false);
            Make.Child(button.selectedGroup, "check", typeof(Text)).GetComponent<Text>().text = "chosen";
            return button;
        }

        /// The coins shop: its rows are copies of a row prefab with the booster counts under their
        /// objects, a picture a coins icon and a buy button calling the row's purchase.
        static GameObject BuyCoins()
        {
            GameObject go = Make.Prefab("BuyCoinsPopup", typeof(RectTransform), typeof(BuyCoinsPopup));
            GameObject row = Make.Prefab("IapRow", typeof(RectTransform), typeof(PlaySound), typeof(IapRow));
            IapRow iapRow = row.GetComponent<IapRow>();
            Make.Set(iapRow, "buyCoinsPopup", go.GetComponent<BuyCoinsPopup>());
            // Each text under the object that the row hides with it.
            foreach (var pair in new[] { ("discount", "discountText"), ("LightningObject", "Lightning"), ("BackObject", "Back") })
            {
                GameObject holder = Make.Child(row, pair.Item1);
                Make.Set(iapRow, pair.Item1, holder);
                Make.Set(iapRow, pair.Item2, Make.Child(holder, pair.Item2, typeof(Text)).GetComponent<Text>());
            }
            GameObject sale = Make.Child(row, "SaleText", typeof(Text));
            sale.SetActive(false);
            Make.Set(iapRow, "SaleText", sale.GetComponent<Text>());
            var icons = new List<Sprite>();
            foreach (CoinIcon icon in Enum.GetValues(typeof(CoinIcon)))
                icons.Add(new Sprite { name = icon.ToString() });
            Make.Set(iapRow, "coinIcons", icons);
            GameObject button = Make.Child(row, "BuyButton", typeof(AnimatedButton), typeof(ClickCall), typeof(IapRowPlace));
            button.GetComponent<ClickCall>().target = iapRow;
            button.GetComponent<ClickCall>().method = "OnPurchaseButtonPressed";
            button.GetComponent<IapRowPlace>().row = iapRow;
            Make.Set(iapRow, "priceText", Make.Child(button, "priceText", typeof(Text)).GetComponent<Text>());
            Make.Done(row);
            Make.Set(go.GetComponent<BuyCoinsPopup>(), "iapRowPrefab", iapRow);
            Make.Set(go.GetComponent<BuyCoinsPopup>(), "iapRowsParent", Make.Child(go, "IapRows", typeof(RectTransform)).transform);
            return Make.Done(go);
        }

        /// Names a coins row and its buy button by the row's place (IapRow1, BuyButton1, ...), so that
        /// each pack can be tapped.
        public class IapRowPlace : MonoBehaviour
        {
            public IapRow row;

            void Awake()
            {
                int place = row.transform.GetSiblingIndex() + 1;
                row.name = "IapRow" + place;
                name = "BuyButton" + place;
            }
        }

        /// The ball shop; its rows are copies of a ButtonNotRandom prefab, clicked on their frame (a locked
        /// ball's frame shows its buy button with the price).
        static GameObject ShopBalls()
        {
            GameObject row = Make.Prefab("FrameNotRandom", typeof(RectTransform), typeof(AnimatedButton), typeof(ButtonNotRandom), typeof(ClickCall), typeof(BallRowPlace));
            row.GetComponent<ClickCall>().target = row.GetComponent<ButtonNotRandom>();
            row.GetComponent<ClickCall>().method = "OnButtonPressed";
            GameObject buy = Make.Child(row, "button");
            Make.Set(row.GetComponent<ButtonNotRandom>(), "button", buy);
            Make.Set(row.GetComponent<ButtonNotRandom>(), "price", Make.Child(buy, "price", typeof(Text)).GetComponent<Text>());
            GameObject go = Make.Prefab("ShopBallsPopup", typeof(RectTransform), typeof(ShopBallsPopup));
            Make.Set(go.GetComponent<ShopBallsPopup>(), "FrameNotRandomPrefab", Make.Done(row));
            return Make.Done(go);
        }

        /// Names a ball shop row by its place, which is its ball's number (Ball1, Ball2, ...), so that each
        /// ball can be tapped.
        public class BallRowPlace : MonoBehaviour
        {
            void Start()
            {
                name = "Ball" + (transform.GetSiblingIndex() + 1);
            }
        }

        /// The safe: its progress bar and coin icons are sized through their RectTransforms, its buy
        /// button is an AnimatedButton with an Image.
        static GameObject Safe()
        {
            GameObject go = Make.Prefab("SafePopup", typeof(RectTransform), typeof(SafePopup));
            SafePopup popup = go.GetComponent<SafePopup>();
            foreach (string name in new[] { "progressBackgroundFake", "progressPercent", "iconCoins2", "iconCoins3" })
                Make.Set(popup, name, RectChild(go, name));
            Make.Set(popup, "button", Make.Child(go, "button", typeof(Image), typeof(AnimatedButton)));
            return Make.Done(go);
        }

        static GameObject RectChild(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// A sale offer: Type picks the saleItem it sells.
        static GameObject Sale(string name, string type)
        {
            GameObject go = Make.Prefab(name, typeof(RectTransform), typeof(SalePopup));
            Make.Set(go.GetComponent<SalePopup>(), "Type", type);
            return Make.Done(go);
        }

        static readonly int[] spinPrizes = { 50, 100, 25, 200, 75, 300, 150, 500 };

        /// The spin wheel: ad spins with the X3 offer and the refill timer (SpinWheelSetup.adTurn), a
        /// wheel of eight coin prizes.
        static GameObject Spin()
        {
            GameObject go = Make.Prefab("SpinWheelPopup", typeof(RectTransform), typeof(SpinWheelPopup));
            SpinWheelPopup popup = go.GetComponent<SpinWheelPopup>();
            foreach (string name in new[] { "spinBtnPaid", "spinBtnAd", "spinBtnX3" })
                Make.Set(popup, name, Make.Child(go, name, typeof(AnimatedButton)));
            popup.spinTimer = Make.Child(go, "spinTimer", typeof(Text), typeof(SpinTurnTimer)).GetComponent<SpinTurnTimer>();
            GameObject wheel = Make.Child(go, "SpinWheel", typeof(SpinWheelSetup), typeof(SpinWheel));
            SpinWheelSetup setup = wheel.GetComponent<SpinWheelSetup>();
            setup.adTurn = true;
            setup.spinTurnCost = 100;
            setup.rewardItems = spinPrizes.Select(n => new RewardItem { rewardQuantity = n, rewardType = RewardType.Coin }).ToList();
            GameObject face = Make.Child(wheel, "Wheel");
            var chunks = new List<Image>();
            var texts = new List<Text>();
            var dots = new List<Image>();
            for (int i = 1; i <= spinPrizes.Length; i++)
            {
                GameObject sector = Make.Child(face, "Sector" + i, typeof(Image));
                chunks.Add(sector.GetComponent<Image>());
                texts.Add(Make.Child(sector, "Prize", typeof(Text)).GetComponent<Text>());
                dots.Add(Make.Child(face, "Dot" + i, typeof(Image)).GetComponent<Image>());
            }
            SpinWheel spinWheel = wheel.GetComponent<SpinWheel>();
            Make.Set(spinWheel, "wheel", face.transform);
            Make.Set(spinWheel, "chunks", chunks);
            Make.Set(spinWheel, "rewardTexts", texts);
            Make.Set(spinWheel, "dots", dots);
            return Make.Done(go);
        }

        /// The continue offer: the moves and the bomb each have their own titles, shown by the
        /// popup's type.
        static GameObject Continue()
        {
            GameObject go = Make.Prefab("MovesDelete3linesPopup", typeof(RectTransform), typeof(MovesDelete3linesPopup));
            Make.Set(go.GetComponent<MovesDelete3linesPopup>(), "movesGroup", Texts(Make.Child(go, "movesGroup"), "cap_header_moves_popup"));
            Make.Set(go.GetComponent<MovesDelete3linesPopup>(), "bombGroup", Texts(Make.Child(go, "bombGroup"), "cap_header_delete_3lines_popup", "text_delete_3lines_popup"));
            return Make.Done(go);
        }

        /// The pause: its sound and music buttons show their state with a SpriteSwapper, which a
        /// click swaps besides calling the popup's toggle.
        static GameObject Pause()
        {
            GameObject go = Texts(Make.Prefab("PausePopup", typeof(RectTransform), typeof(PausePopup)), "cap_header_pause_popup");
            foreach (string name in new[] { "soundButton", "musicButton" })
            {
                GameObject button = Make.Child(go, name, typeof(Image), typeof(SpriteSwapper), typeof(AnimatedButton), typeof(ClickCall), typeof(ClickCall));
                ClickCall[] calls = button.GetComponents<ClickCall>();
                calls[0].target = go.GetComponent<PausePopup>();
                calls[0].method = name == "soundButton" ? "OnSoundButtonPressed" : "OnMusicButtonPressed";
                calls[1].target = button.GetComponent<SpriteSwapper>();
                calls[1].method = "SwapSprite";
                Make.Set(go.GetComponent<PausePopup>(), name, button);
            }
            return Make.Done(go);
        }

        static GameObject DailyReward()
        {
            GameObject go = Popup("Daily7RewardPopup", typeof(DailyRewardPopup));
            for (int day = 1; day <= 7; day++)
                Make.Child(go, "Day" + day, typeof(DayRewardFrame)).GetComponent<DayRewardFrame>().days = (DayRewardFrame.dayKey)day;
            return Make.Done(go);
        }
    }
}

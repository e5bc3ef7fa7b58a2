// The popup prefabs that the PopupManager's list holds, by the names the game opens them with.
using System;
using System.Collections.Generic;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.UI;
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
                Popup("SettingsPopup", typeof(SettingsPopup)),
                Popup("LanguagePopup", typeof(AlertPopup), typeof(LangSelection)),
                Popup("InfoPopup", typeof(InfoPopup)),
                Popup("AlertPopup", typeof(AlertPopup)),
                Popup("NotActiveBoosterPopup", typeof(AlertPopup)),
                Popup("NoVideoPopup", typeof(AlertPopup)),
                Popup("InternetErroePopup", typeof(AlertPopup)),
                Popup("LoadingPopup", typeof(LoadingPopup)),
                Popup("GiftPopup", typeof(GiftPopup)),
                Popup("ExitExitGamePopup", typeof(ExitExitGamePopup)),
                Popup("BuyLivesPopup", typeof(BuyLivesPopup)),
                Popup("AllLevelsPassedPopup", typeof(AllLevelsPassedPopup)),
                StartGame(),
                Popup("FbLikePopup", typeof(FbLikePopup)),
                Popup("VipPopup", typeof(VipPopup)),
                Popup("VipGiftPopup", typeof(VipGiftPopup)),
                Popup("NotActiveBallShopPopup", typeof(NotActiveBallShopPopup)),
                Popup("BuyBoostersPopup", typeof(BuyBoostersPopup)),
                Popup("BuyCoinsPopup", typeof(BuyCoinsPopup)),
                Popup("BoosterOpenPopup", typeof(BoosterOpenPopup)),
                DailyReward(),
            };
            return list;
        }

        static GameObject Popup(string name, params Type[] components)
        {
            GameObject go = Make.Prefab(name, typeof(RectTransform));
            foreach (Type t in components)
                go.AddComponent(t);
            return Make.Done(go);
        }

        static GameObject StartGame()
        {
            GameObject go = Popup("StartGamePopup", typeof(StartGamePopup));
            var buttons = new List<BuyBoosterButton>();
            foreach (BoosterType type in new[] { BoosterType.EnergyBall, BoosterType.RocketHorizontal, BoosterType.RocketVertical })
            {
                BuyBoosterButton button = Make.Child(go, type + "Button", typeof(BuyBoosterButton)).GetComponent<BuyBoosterButton>();
                button.boosterType = type;
                buttons.Add(button);
            }
            Make.Set(go.GetComponent<StartGamePopup>(), "buyBoosterButtons", buttons);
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

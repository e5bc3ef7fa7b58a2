/*
 * Sets up the main menu. On the first run, Start fills in the stored lives, coins, ball count and
 * language. It then compares saved times, kept as invariant-culture date strings, with the current
 * time to decide on the gift and daily-reward popups, and schedules Android notifications. Finally
 * it opens popups for no lives or for all levels passed. The button handlers open popups.
 * ballStatus rebuilds the stored ball activation array when the ball count in PuzzleMatchManager
 * changes.
 */
using System;
using System.Globalization;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DalnoRa.Game.Scenes
{
	/// <summary>
	/// The main menu of the game.
	/// </summary>
	public class HomeScene : BaseScene
	{
		[SerializeField] private AnimatedButton soundButton;
		[SerializeField] private AnimatedButton musicButton;
		[SerializeField] private GameObject shopBallButton;
		/// <summary>
		/// True only on a start where NotificationsEnabled was 2. That value is switched to 1, so
		/// later starts skip this scheduling.
		/// </summary>
		private bool notificationsStatus = false;
		private bool[] BallActivationArray;
		private void Awake()
		{

		}

		private void Start()
		{
			// Hidden below VipLevelActivate; with a value of 10, levels 1 to 9 hide the button.
			if (Variables.LevelNeedPlay < Variables.VipLevelActivate)
			{
				shopBallButton.SetActive(false);
			}

			// A missing key marks a first run, so the starting value is written.
			if (!ZPlayerPrefs.HasKey("num_lives"))
			{
				Variables.TotalLives = Variables.MaxLives;
			}

			if (!ZPlayerPrefs.HasKey("num_coins"))
			{
				Variables.TotalCoins = Variables.FirstCoins;
			}

			if (Variables.NotificationsEnabled == 2)
			{
				Variables.NotificationsEnabled = 1;
				notificationsStatus = true;
			}

			if (!PlayerPrefs.HasKey("Language"))
			{
				LangManager.Instance.systemLanguage();
			}
			else
			{
				LangManager.Instance.selectedLanguage();
			}

			int currentBallAmount = PuzzleMatchManager.instance.ballAmount;

			// The first run builds a fresh array. A changed ball count rebuilds the array and
			// keeps the earlier flags that still fit.
			if (!ZPlayerPrefs.HasKey("BallAmount"))
			{
				Variables.BallAmount = currentBallAmount;
				ballStatus(Variables.BallAmount, false);
			}
			else if (Variables.BallAmount != currentBallAmount)
			{
				Variables.BallAmount = currentBallAmount;
				ballStatus(Variables.BallAmount, true);
			}






			// An empty EntryTime skips the gift check. Otherwise the popup opens once LongReturn
			// days have passed: with an entry at day 0 and LongReturn 3, it opens from day 3 at
			// the same hour.
			if (Variables.EntryTime != "")
			{
				DateTime date = DateTime.Parse(Variables.EntryTime, CultureInfo.InvariantCulture).AddDays(Variables.LongReturn);

				if (DateTime.Compare(date, DateTime.Now) <= 0)
				{
					OpenPopup<GiftPopup>("GiftPopup", null);
				}
			}



			// Overwritten after the check, so the gap is measured between consecutive starts.
			Variables.EntryTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);




			if (notificationsStatus)
			{
				Assets.SimpleAndroidNotifications.Notification.dayNotification(); // Dayly bonus
				Assets.SimpleAndroidNotifications.Notification.dayNotificationActivation(); // Old - notifications
				Assets.SimpleAndroidNotifications.Notification.addAll(); // New - notifications
			}

			UpdateButtons();

			int dailyRewardAmount = amountDays();

			// Exactly one due slot opens the popup; two or more reschedule notifications instead.
			if (dailyRewardAmount == 1)
			{
				OpenPopup<DailyRewardPopup>("Daily7RewardPopup", null);
			}
			else if (dailyRewardAmount > 1)
			{
				Assets.SimpleAndroidNotifications.Notification.dayNotification(); // Dayly bonus
				Assets.SimpleAndroidNotifications.Notification.dayNotificationActivation(); // Old - notifications
				Assets.SimpleAndroidNotifications.Notification.dailyReward();
			}


			// Needs both the manager's notLife flag and zero lives.
			if (PuzzleMatchManager.instance.notLife && Variables.TotalLives == 0)
			{
				OpenPopup<BuyLivesPopup>("BuyLivesPopup", null);
			}

			if (PuzzleMatchManager.instance.notLevel)
			{
				OpenPopup<AllLevelsPassedPopup>("AllLevelsPassedPopup", null);
			}


			if (Variables.GDRPToAccept)
			{
				AnalyticsAll.instance.screen_visit("HomeScene");
			}

			DevelopmentBuild();
		}

		private void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				AppQuitWindow();
			}
		}

		public void AppQuitWindow()
		{
			OpenPopup<ExitExitGamePopup>("ExitExitGamePopup", null);
		}

		public void OnSettingsButtonPressed()
		{
			OpenPopup<SettingsPopup>("SettingsPopup", null);
		}

		public void OnPlayBoosterButtonPressed()
		{
			// Lives are checked first. After the last level, LevelNeedPlay is levelAmount + 1 and
			// the all-passed popup opens.
			if (Variables.TotalLives == 0)
			{
				OpenPopup<BuyLivesPopup>("BuyLivesPopup", null);
			}
			else if (Variables.LevelNeedPlay > PuzzleMatchManager.instance.levelAmount)
			{
				OpenPopup<AllLevelsPassedPopup>("AllLevelsPassedPopup", null);
			}
			else
			{
				OpenPopup<StartGamePopup>("StartGamePopup", popup =>
				{
					// The start popup opens with no boosters chosen.
					popup.SetBooster(false, false, false);
				});
			}
		}

		public void OnSoundButtonPressed()
		{
			SoundManager.instance.ToggleSound();
		}

		public void OnMusicButtonPressed()
		{
			SoundManager.instance.ToggleMusic();
		}

		public void OnShopBallButtonPressed()
		{
			
			if (Variables.VipBuyStatus || Variables.VipTestStatus)
			{
				OpenPopup<ShopBallsPopup>("ShopBallsPopup", null);
			}
			else
			{
				OpenPopup<NotActiveBallShopPopup>("NotActiveBallShopPopup", null);
			}
		}

		public void OnFbButtonPressed()
		{
			OpenPopup<FbLikePopup>("FbLikePopup", null);
		}

		public void OnSpinButtonPressed()
		{
			OpenPopup<SpinWheelPopup>("SpinWheelPopup", null);
		}

		public void UpdateButtons()
		{
			// A sprite is shown as enabled only when the stored setting equals 1.
			soundButton.transform.GetComponent<SpriteSwapper>().SetEnabled(SoundManager.instance.SoundEnabled == 1);
			musicButton.transform.GetComponent<SpriteSwapper>().SetEnabled(SoundManager.instance.MusicEnabled == 1);
		}

		/// <summary>
		/// Counts the slots among indices 0 to 6 that are not activated and whose time has come.
		/// Both arrays need at least seven entries, and each checked string must parse, or an
		/// exception is thrown.
		/// </summary>
		public int amountDays()
		{
			int sum = 0;

			for (int i = 0; i <= 6; i++)
			{
				if (!Variables.dayNotificationActivationArray[i])
				{
					if (DateTime.Compare(DateTime.Parse(Variables.dayNotificationArray[i], CultureInfo.InvariantCulture), DateTime.Now) <= 0)
					{
						sum = sum + 1;
					}
				}
			}

			return sum;
		}

		/// <summary>
		/// Slot 0 is always true. With re false every other slot is false; with re true each slot
		/// copies the old array, and an index that throws becomes false. An old array of 3 and
		/// ballNumber 5 give true, old[1], old[2], false, false.
		/// </summary>
		public void ballStatus(int ballNumber, bool re)
		{

			BallActivationArray = new bool[ballNumber];

			for (int i = 1; i <= ballNumber; i++)
			{
				if (i == 1)
				{
					BallActivationArray[i - 1] = true;
				}
				else if (!re)
				{
					BallActivationArray[i - 1] = false;
				}
				else if (re)
				{
					try
					{
						BallActivationArray[i - 1] = Variables.BallActivationArray[i - 1];
					}
					catch
					{
						BallActivationArray[i - 1] = false;
					}
				}
			}

			Variables.BallActivationArray = BallActivationArray;
		}

		private void DevelopmentBuild()
		{
			if (Debug.isDebugBuild)
			{
			}
		}
	}
}

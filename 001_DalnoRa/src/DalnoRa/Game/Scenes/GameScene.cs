/*
 * Runs one match-3 level. Start reads the level number and the pre-game booster flags, fetches the
 * Level from a LevelsFactory in the scene, spends the chosen boosters and logs the level start to
 * AnalyticsAll. During play, the board switches the UI between BeforeMoveUI and DuringMoveUI and
 * reports booster use through OnBoosterButtonPressed, which only counts and logs. The level ends
 * through the Open*Popup methods. Continue raises the static events for board listeners and
 * records how the player was saved. The win and lose popups read the same counters and the Level's
 * difficulty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace DalnoRa.Game.Scenes
{
    /// <summary>
    /// The main scene of actual match-3 game.
    /// </summary>
    public class GameScene : BaseScene
    {
        // The time to wait before showing the end game popup.
        private const float endGamePopupDelay = 0.75f;

        /// <summary>
        /// Set in Start from LevelsFactory. The end popups index its movesLevelDifficulty with
        /// levelDifficulty - 1, so Start must have run before any of them opens.
        /// </summary>
        public Level level;

        /// <summary>
        /// A copy of Variables.LevelNeedPlay taken in Start; it stays 0 before that. It is the
        /// level number sent with level_start and every item_spent event.
        /// </summary>
        public int LevelNeedPlay
        {
            get { return _LevelNeedPlay; }
        }


        /// <summary>
        /// Only used to compute the score shown by the win popup.
        /// </summary>
        private readonly GameState gameState = new GameState();

        [SerializeField] private Text level_text;
        [SerializeField] private Text moves_text;
        /// <summary>
        /// Moves left, as passed to the last OpenWinPopup or OpenNoMovesOrTimePopup call.
        /// OpenLosePopup takes no argument and reports this stored value.
        /// </summary>
        public int moves;

        /// <summary>
        /// Lightning and x2 are visible before a move and hidden during one, back and Bolt the
        /// reverse; Slider follows Lightning.
        /// </summary>
        [SerializeField] private GameObject Lightning;
        [SerializeField] private GameObject x2;
        [SerializeField] private GameObject back;

        [SerializeField] private GameObject Bolt;
        [SerializeField] private GameObject Slider;

        private int _LevelNeedPlay;

        /// <summary>
        /// Copied from PuzzleMatchManager in Start and passed unchanged to every analytics call
        /// that takes booster flags.
        /// </summary>
        public bool haveEnergyBall;
        public bool haveRocketHorizontal;
        public bool haveRocketVertical;

        /// <summary>
        /// Per-level counters that start at 0 and are only reported, through the win and lose
        /// popups. A bomb continue raises both moveAdd and bombAdd.
        /// </summary>
        public int moveAdd;
        public int bombAdd;
        public int LightningAdd;
        public int x2Add;
        public int BackAdd;

        /// <summary>
        /// Raised only from Continue. Both are null-checked there, so having no subscriber is
        /// allowed.
        /// </summary>
        public static event Action<int> OnNeedAddMoves;
        public static event Action OnNeedBombExplosion;

        /// <summary>
        /// Keeps its default until Continue sets it and is reported only by the lose popup; the win
        /// popup always sends TypeDeath.not.
        /// </summary>
        private TypeDeath typeDeath;

        /// <summary>
        /// The open game scene; the board's scripts reach its public surface as PopupsManager.Instance.
        /// </summary>
        public static GameScene Instance { get; private set; }

        private void Awake()
        {
            // Set in Awake, so other objects can read it in their own Start; each newly loaded
            // GameScene replaces the reference.
            Instance = this;
        }

        private void Start()
        {
            _LevelNeedPlay = Variables.LevelNeedPlay;

            haveEnergyBall = PuzzleMatchManager.instance.EnergyBall;
            haveRocketHorizontal = PuzzleMatchManager.instance.RocketHorizontal;
            haveRocketVertical = PuzzleMatchManager.instance.RocketVertical;

            level_text.text = LocalizationSupport.GetString("level") + " " + LevelNeedPlay;

            // If no LevelsFactory exists in the scene, this call returns null and the next access
            // throws.
            level = FindObjectOfType<LevelsFactory>().GetLevel();


            // The UI starts in the pre-move layout before the boosters are spent.
            BeforeMoveUI();
            ApplyBooster(haveEnergyBall, haveRocketHorizontal, haveRocketVertical);

            AnalyticsAll.instance.screen_visit("GameScene");
            AnalyticsAll.instance.level_start(LevelNeedPlay, haveEnergyBall, haveRocketHorizontal, haveRocketVertical);
        }

        // If boosters are active
        public void ApplyBooster(bool haveEnergyBall, bool haveRocketHorizontal, bool haveRocketVertical)
        {
            // If EnergyBall booster is active
            if (haveEnergyBall == true)
            {
                // Called once from Start. Each active flag takes one unit from its stored total
                // and logs the balance after the decrement: a total of 3 is logged as 2.
                Variables.EnergyBallTotal--;

                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.beforeGameBooster, 1,
                    ItemId.EnergyBall.ToString(), Variables.EnergyBallTotal, LevelNeedPlay, ItemType.Booster);
            }

            // If RocketHorizontal booster is active
            if (haveRocketHorizontal == true)
            {
                Variables.RocketHorizontalTotal--;

                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.beforeGameBooster, 1,
                    ItemId.RocketHorizontal.ToString(), Variables.RocketHorizontalTotal, LevelNeedPlay, ItemType.Booster);
            }

            // If RocketVertical booster is active
            if (haveRocketVertical == true)
            {
                Variables.RocketVerticalTotal--;

                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.beforeGameBooster, 1,
                    ItemId.RocketVertical.ToString(), Variables.RocketVerticalTotal, LevelNeedPlay, ItemType.Booster);
            }
        }

        private void Update()
        {
            // Only while no popup is open: over an end popup the exit would lose the level again.
            if (Input.GetKeyDown(KeyCode.Escape) && currentPopups.Count == 0)
            {
                AppQuitWindow();
            }
        }

        public void AppQuitWindow()
        {
            OpenPopup<ExitGamePopup>("ExitGamePopup", null);
        }

        public IEnumerator OpenWinPopupAsync(int moves)
        {
            // WaitForSeconds uses scaled time, so the popup waits for as long as Time.timeScale is
            // 0.
            yield return new WaitForSeconds(endGamePopupDelay);
            OpenWinPopup(moves);
        }

        /// <summary>
        /// Opens the popup when the player complete all the goals in the specified amount of time or before making all the specified moves.
        /// </summary>
        public void OpenWinPopup(int moves)
        {
            // Stored so a later OpenLosePopup reports the same count.
            this.moves = moves;

            OpenPopup<WinPopup>("WinPopup", popup =>
            {
                popup.SetLevel(AppManager.gameManager.LevelPlay);
                // The moves the level started with at the chosen difficulty; difficulty 2 reads
                // index 1.
                popup.SetValuesAnalytics(AppManager.gameManager.LevelPlay, haveEnergyBall, haveRocketHorizontal,
                    haveRocketVertical, level.movesLevelDifficulty[level.levelDifficulty - 1], moveAdd, moves, bombAdd, LightningAdd, x2Add, BackAdd,
                    Stopwatch.timer, TypeDeath.not, level.levelDifficulty);
                // Score is fed the moves left. levelDifficulty is 1-based, so 0 would index out of
                // range.
                popup.SetScore(gameState.Score(moves, Stopwatch.timer, level.levelDifficulty));
            });
        }

        public IEnumerator OpenNoMovesOrTimePopupAsync(RebirthType type, int moves)
        {
            yield return new WaitForSeconds(endGamePopupDelay);
            OpenNoMovesOrTimePopup(type, moves);
        }

        public void OpenNoMovesOrTimePopup(RebirthType type, int moves)
        {
            // Stored for OpenLosePopup, which can follow this popup without receiving moves.
            this.moves = moves;

            OpenPopup<MovesDelete3linesPopup>("MovesDelete3linesPopup", popup =>
            {
                // The popup gets this scene and the rebirth type.
                popup.SetGameScene(this, type);
            });
        }

        /// <summary>
        /// Opens the popup when the player has failed to fulfill all the goals in the specified amount of time or when
        /// the player has run out of moves.
        /// </summary>
        public void OpenLosePopup()
        {
            OpenPopup<LosePopup>("LosePopup", popup =>
            {
                popup.SetLevel(AppManager.gameManager.LevelPlay);
                // Uses the stored moves and the typeDeath from the last Continue.
                popup.SetValuesAnalytics(AppManager.gameManager.LevelPlay, haveEnergyBall, haveRocketHorizontal,
                    haveRocketVertical, level.movesLevelDifficulty[level.levelDifficulty - 1], moveAdd, moves, bombAdd, LightningAdd, x2Add, BackAdd,
                    Stopwatch.timer, typeDeath, level.levelDifficulty);
            });
        }

        /// <summary>
        /// Opens the popup which lets the user quit the game.
        /// </summary>
        public void OpenPausePopup()
        {
            OpenPopup<PausePopup>("PausePopup", null);
        }

        /// <summary>
        /// The moves path grants Variables.NumExtraMoves. The bomb path raises the explosion event
        /// before granting the same extra moves, and its log reports Variables.BombTotal as the
        /// balance. Any other RebirthType changes nothing.
        /// </summary>
        public void Continue(RebirthType type)
        {
            // If no moves
            if (type == RebirthType.Moves)
            {
                if (OnNeedAddMoves != null)
                {
                    OnNeedAddMoves(Variables.NumExtraMoves);
                }

                moveAdd++;
                typeDeath = TypeDeath.moves;

                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.moves, 1,
                    ItemId.Moves.ToString(), Variables.NumExtraMoves, LevelNeedPlay, ItemType.afterGameItem);
            }
            // If bombs are active
            else if (type == RebirthType.Bomb)
            {
                if (OnNeedBombExplosion != null)
                {
                    OnNeedBombExplosion();
                }

                if (OnNeedAddMoves != null)
                {
                    OnNeedAddMoves(Variables.NumExtraMoves);
                }

                moveAdd++;
                bombAdd++;
                typeDeath = TypeDeath.crushed;

                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.bomb3Lines, 1,
                    ItemId.Bomb3Lines.ToString(), Variables.BombTotal, LevelNeedPlay, ItemType.afterGameItem);
            }
        }

        /// <summary>
        /// Does not change the stored totals; it logs whatever balance Variables holds at call
        /// time. BoosterType values other than these three are ignored.
        /// </summary>
        public void OnBoosterButtonPressed(BoosterType type)
        {
            if (type == BoosterType.Lightning)
            {
                LightningAdd++;
                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.inGameBooster, 1,
                    ItemId.Lightning.ToString(), Variables.LightningTotal, LevelNeedPlay, ItemType.Booster);
            }
            else if (type == BoosterType.x2)
            {
                x2Add++;
                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.inGameBooster, 1,
                    ItemId.x2.ToString(), Variables.x2Total, LevelNeedPlay, ItemType.Booster);
            }
            else if (type == BoosterType.Back)
            {
                BackAdd++;
                AnalyticsAll.instance.item_spent(AcquisitionType.Soft, TransactionContext.inGameBooster, 1,
                    ItemId.Back.ToString(), Variables.BackTotal, LevelNeedPlay, ItemType.Booster);
            }
        }

        /// <summary>
        /// The layout shown before a move; DuringMoveUI sets every one of these five objects to the
        /// opposite state.
        /// </summary>
        public void BeforeMoveUI()
        {
            Lightning.SetActive(true);
            x2.SetActive(true);

            back.SetActive(false);
            Bolt.SetActive(false);
            Slider.SetActive(true);
        }

        public void DuringMoveUI()
        {
            Lightning.SetActive(false);
            x2.SetActive(false);

            back.SetActive(true);
            Bolt.SetActive(true);
            Slider.SetActive(false);
        }

        /// <summary>
        /// There are two overloads: one takes a list of TextBox entries, the other a single
        /// TextTutorial. Both open the same TutorialPopup.
        /// </summary>
        public void OpenTutorialPopup(List<TextBox> textbox)
        {
            OpenPopup<TutorialPopup>("TutorialPopup", popup =>
            {
                popup.SetText(textbox);

            });
        }

        public void OpenTutorialPopup(TextTutorial text)
        {
            OpenPopup<TutorialPopup>("TutorialPopup", popup =>
            {
                popup.SetText(text);

            });
        }
    }
}

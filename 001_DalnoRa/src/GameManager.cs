using System;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using UnityEngine;

/// <summary>
/// Runs one level: gets it from the LevelsFactory, readies the ball spawner and then the grid,
/// counts the moves (a shot takes one, a move back gives it back, a continue adds some) and opens
/// the game scene's end popups when the grid finds the level complete or over.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static event Action<int> OnNeedUpdateMovesCount;

    [SerializeField] private GridController gridController;
    [SerializeField] private BallsSpawner ballsSpawner;
    [SerializeField] private TilesFactory tilesFactory;

    private Level level;

    public int LevelPlay { get; private set; }
    public int CurrentMovesCount { get; private set; }
    public int MovesCountMax { get; private set; }

    public GridController GridController => gridController;
    public BallsSpawner BallsSpawner => ballsSpawner;

    private void OnEnable()
    {
        BallsSpawner.OnRoundChangeState += BallsSpawnerOnOnRoundChangeState;
        GridController.OnGameOver += GridControllerOnOnGameOver;
        GameScene.OnNeedAddMoves += GameSceneOnOnNeedAddMoves;
    }

    private void OnDisable()
    {
        BallsSpawner.OnRoundChangeState -= BallsSpawnerOnOnRoundChangeState;
        GridController.OnGameOver -= GridControllerOnOnGameOver;
        GameScene.OnNeedAddMoves -= GameSceneOnOnNeedAddMoves;
    }

    public void Init()
    {
        LevelPlay = Variables.LevelNeedPlay;
        level = FindObjectOfType<LevelsFactory>().GetLevel();
        MovesCountMax = level.movesLevelDifficulty[level.levelDifficulty - 1];
        CurrentMovesCount = 0;

        gridController.gameManager = this;
        ballsSpawner.gameManager = this;
        gridController.OnLevelComplete = GridControllerOnLevelComplete;

        // The spawner must be ready before the grid is made: the grid's creation puts it in place.
        ballsSpawner.Init();
        ballsSpawner.Init2(Camera.main, level.ballCount);
    }

    public void StartGame()
    {
        gridController.Init(level, tilesFactory);
        UpdateMovesCount();

        // A booster opens at the level the configuration names for it, until it is active.
        foreach (var booster in PuzzleMatchManager.instance.gameConfig.boosterOpenLevel)
        {
            if (booster.Value == LevelPlay && !PlayerPrefsX.GetBool(booster.Key + "Activate"))
            {
                GameScene.Instance.OpenPopup<BoosterOpenPopup>("BoosterOpenPopup", popup => popup.SetBooster(booster.Key));
            }
        }
    }

    /// <summary>
    /// The shot was taken back, so its move is given back.
    /// </summary>
    public void GameScreenOnOnMoveBackButtonClick()
    {
        CurrentMovesCount--;
        UpdateMovesCount();
    }

    private void BallsSpawnerOnOnRoundChangeState(RoundStates state)
    {
        if (state == RoundStates.Start)
        {
            CurrentMovesCount++;
            UpdateMovesCount();
        }
    }

    private void GameSceneOnOnNeedAddMoves(int moves)
    {
        MovesCountMax += moves;
        UpdateMovesCount();
    }

    private void UpdateMovesCount()
    {
        OnNeedUpdateMovesCount?.Invoke(MovesCountMax - CurrentMovesCount);
    }

    private void GridControllerOnLevelComplete()
    {
        GameScene.Instance.StartCoroutine(GameScene.Instance.OpenWinPopupAsync(MovesCountMax - CurrentMovesCount));
    }

    private void GridControllerOnOnGameOver(RebirthType type)
    {
        GameScene.Instance.StartCoroutine(GameScene.Instance.OpenNoMovesOrTimePopupAsync(type, MovesCountMax - CurrentMovesCount));
    }
}

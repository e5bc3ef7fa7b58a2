/*
 * Sets the frame rate and tween capacity, then creates the game, GUI and tutorial managers under
 * one parent, publishes them through static fields and starts them in a fixed order.
 */
using DG.Tweening;
using Firebase;
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Runs before scripts with the default execution order.
/// </summary>
[DefaultExecutionOrder(-1)]
public class AppManager : MonoBehaviour
{
	#region Veriables

	[SerializeField] private Transform managersParent;
	[SerializeField] private GameManager gameManagerPrefab;
	[SerializeField] private GUIManager guiManagerPrefab;
	[SerializeField] private TutorialManager tutorialManagerPrefab;

	public static GameManager gameManager;
	public static GUIManager guiManager;
	public static TutorialManager tutorialManager;
	
	#endregion
	
	#region Unity/Standart FUNCTIONS

	private void Awake()
	{
		Application.targetFrameRate = 60;
		DOTween.SetTweensCapacity(500, 0);
	}

	private void Start()
	{
		gameManager = Instantiate(gameManagerPrefab, managersParent);
		guiManager = Instantiate(guiManagerPrefab, managersParent);
		tutorialManager = Instantiate(tutorialManagerPrefab, managersParent);
		
		// TutorialManager.Init reads the game manager's grid and spawner and the GUI manager's
		// screens, so it runs last, after the game has started.
		guiManager.Init();
		gameManager.Init();
		gameManager.StartGame();
		tutorialManager.Init(gameManager.LevelPlay);

		Singleton<Recorder>.Instance.StartRecording();
	}

	#endregion
}

/*
 * Shows a level's tutorial aids and checks an aimed shot against them. Init scans the tutorial
 * data for the current level and, on a match, shows a red target point, a hand hint, a preview
 * trajectory and a text popup as the level's flags select. The red point must be placed before the
 * trajectory, which ends at it. CheckAccuracy runs as a coroutine on a shot direction and either
 * clears the accuracy flag or rewinds the move and shows the hint again.
 */
using System.Collections;
using System.Collections.Generic;
using DalnoRa.Core;
using UnityEngine;
using PopupsManager = DalnoRa.Game.Scenes.GameScene;

public class TutorialManager : MonoBehaviour
{
    [SerializeField] private DataTutorial dataTutorial;
    [SerializeField] private RedPoint redPoint;
    [SerializeField] private Hand hand;

    private LevelTutorial levelTutorial;
    private Vector2 pointRedPoint;
    private Transform transformRedPoint;
    private GridCell Cell;
    private float sizeCell;
    private Transform transformHand;
    private GameScreen gameScreen;
    private List<Vector2> pointsTrajectory = new List<Vector2>();

    /// <summary>
    /// Local switch; once a good shot clears it, isCheckAccuracy reads false whatever the level
    /// data says. While it is true, reading the property needs a tutorial to have been found.
    /// </summary>
    private bool ischeckAccuracy=true;
    public bool isCheckAccuracy
    {
        get
        {
            if(!ischeckAccuracy)return false;
            return levelTutorial.checkAccuracy;
        }
        set
        {
            ischeckAccuracy = value;
        }
    }
    public RedPoint RedPoint => redPoint;
    
    public void Init(int level)
    {
        if(checkLevel(level))
        {
            ShopTutorial();
            // The screen reference is stored only when a tutorial is found; CheckAccuracy uses it.
            gameScreen = (GameScreen)AppManager.guiManager.ScreenPrefabs[0];
        }
    }
 
    private bool checkLevel(int level)
    {
        // Linear scan where the first entry for the level wins; with no match, levelTutorial keeps
        // its earlier value.
        for (int i = 0; i < dataTutorial.Tutorials.Count ; i++)
        {
            if(dataTutorial.Tutorials[i].Level == level)
            {
                levelTutorial = dataTutorial.Tutorials[i].Data;
                return true;
            }
        }
        return false;
    }
 
    private void ShopTutorial()
    {
        // Runs before ShowTrajectory, which uses pointRedPoint as its last point.
        if(levelTutorial.redPoint)
        {
            ShowRedPoint();
        }
        if(levelTutorial.hand)
        {
            ShowHand();
        }
        if(levelTutorial.trajectory)
        {
            ShowTrajectory();
        }
        if (levelTutorial.textBox!=null && levelTutorial.textBox.Count != 0)
        {
            ShowPopup();
        }
    }


    private void ShowTrajectory()
    {
        // Path order: spawner position, then the data's extra points in order, then the red point;
        // the old preview is cleared before new balls are spawned.
        pointsTrajectory.Clear();
        pointsTrajectory.Add(AppManager.gameManager.BallsSpawner.CurrentSpawnerPosition);

        if(levelTutorial.addPoint.Count!= 0)
        {
            for (int i = 0; i < levelTutorial.addPoint.Count ; i++)
            {
                pointsTrajectory.Add(levelTutorial.addPoint[i]);
            }
        }
        pointsTrajectory.Add(pointRedPoint);
        AppManager.gameManager.BallsSpawner.PreviewDrawer.ClearPreview();
        AppManager.gameManager.BallsSpawner.PreviewDrawer.AppearPreview();
        AppManager.gameManager.BallsSpawner.PreviewDrawer.SpawnPreviewBalls(pointsTrajectory);
    }

    private void ShowRedPoint()
    {
        Cell = gridCell(levelTutorial.redPointPosition.x,levelTutorial.redPointPosition.y);
        pointRedPoint = Cell.transform.position;
        // The cell's sprite width sets the offset step of half a cell.
        sizeCell = Cell.SpriteRender.bounds.size.x;
        // Example: a cell at (2, 5) of width 1 with direction North, shiftDirection 1 and shift
        // 0.5 gives (2, 5.5) after the side offset and (2.25, 5.5) after the shift.
        pointRedPoint = redPointShift(redPointOffsetSide(pointRedPoint, sizeCell),sizeCell);
        redPoint.transform.position = pointRedPoint;
        redPoint.Init();    
    }

    private void ShowHand()
    {
        GameScreen gameScreen = (GameScreen)AppManager.guiManager.ScreenPrefabs[0];
        if(levelTutorial.handPosition == HandPosition.Slider)
        {
            gameScreen.Hand.Init();
        }
        else if (levelTutorial.handPosition == HandPosition.Scene)
        {
            // The hand keeps this object's x and z and takes the y of the cell in column 1, row
            // 15.
            hand.transform.position = new Vector3(transform.position.x,gridCell(1,15).transform.position.y,transform.position.z);
            hand.Init();   

        }
    }


    private void ShowPopup()
    {
        PopupsManager.Instance.OpenTutorialPopup(levelTutorial.textBox);
    }

    private GridCell gridCell(int x,int y)
    {
        // The grid array is indexed row first, so y comes before x.
        return AppManager.gameManager.GridController.GridCells[y, x];
    }

    private Vector2 redPointOffsetSide(Vector2 point,float size)
    {
        Vector2 result = point;
        float shiftDirection = levelTutorial.redPointPosition.shiftDirection;
        switch (levelTutorial.redPointPosition.direction)
        {
            case Direction.North:
                result = new Vector2(point.x,point.y+(size/2)*shiftDirection);
            break;
            case Direction.South:
                result = new Vector2(point.x,point.y-(size/2)*shiftDirection);
            break;
            case Direction.West:
                result = new Vector2(point.x-(size/2)*shiftDirection,point.y);
            break;
            case Direction.East:
                result = new Vector2(point.x+(size/2)*shiftDirection,point.y);
            break;

        }
        return result;
    }

    private Vector2 redPointShift(Vector2 point,float size)
    {
        Vector2 result = point;
        float shift = levelTutorial.redPointPosition.shift;
        // A zero shift leaves the point unchanged; otherwise North and South move along x and West
        // and East along y, at right angles to the side offset.
        if(shift == 0)return result;
        switch (levelTutorial.redPointPosition.direction)
        {
            case Direction.North:
                result = new Vector2(point.x+(size/2)*shift,point.y);
            break;
            case Direction.South:
                result = new Vector2(point.x+(size/2)*shift,point.y);
            break;
            case Direction.West:
                result = new Vector2(point.x,point.y+(size/2)*shift);
            break;
            case Direction.East:
                result = new Vector2(point.x,point.y+(size/2)*shift);
            break;
        }
        return result;
    }

    public IEnumerator CheckAccuracy(Vector2 shotDirection)
    {
        // Controls stay locked through the one-second wait and are unlocked at the end whichever
        // branch runs.
        gameScreen.InteractableButton(false);
       yield return new WaitForSeconds(1f);
       // Accepts a nearly straight upward shot: (0.003, 0.95) passes, while (0.02, 0.99) fails on
       // x.
       if(System.Math.Abs(shotDirection.x) <= 0.005f && shotDirection.y >= 0.9f)
       {
           // Clearing the flag makes isCheckAccuracy false from here on.
           isCheckAccuracy = false;
       }
       else
       {
           // Passing true skips the move-back stock check, so the shot is rewound even with no
           // boosters left; the red point and hint popup are then shown again.
           gameScreen.MoveBackButton_OnClick(true);
           AppManager.tutorialManager.RedPoint.Init();
           PopupsManager.Instance.OpenTutorialPopup(TextTutorial.L6c1n1);
       }
       gameScreen.InteractableButton(true);
    }
   
}

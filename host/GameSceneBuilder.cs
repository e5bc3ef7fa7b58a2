// The game scene's builder: the camera, the GameScene canvas, the LevelsFactory, the tile Pool, the
// level stopwatch and the AppManager with its manager prefabs (GameManager with the grid and the ball
// spawner, GUIManager with the GameScreen, TutorialManager), with the settings assets from Resources.
// Balls, tiles and borders get the physics layers that the sweeps' masks hold.
using System.Collections.Generic;
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using DalnoRa.Game.UI;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Host
{
    public static class GameSceneBuilder
    {
        /// <summary>
        /// Layer numbers shared by the prefabs below and the masks; 8 and up are the user layers
        /// above Unity's built-in ones.
        /// </summary>
        public const int BorderLayer = 8;
        public const int TileLayer = 9;
        public const int BallLayer = 10;

        /// What the balls bounce off: the borders and the tiles, not other balls.
        static readonly LayerMask Solid = (1 << BorderLayer) | (1 << TileLayer);

        public static void Build()
        {
            // At z = -10 the orthographic camera stands in front of the board at z = 0; size 15
            // shows 30 world units of height.
            GameObject cam = Make.Child(null, "Main Camera", typeof(Camera));
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
            cam.GetComponent<Camera>().orthographicSize = 15f;

            // One GameSettings asset goes to the pool, the grid, the spawner and the ball physics,
            // so tile size and ball settings agree across them.
            GameSettings settings = Make.Asset<GameSettings>("GameSettings");

            // GameScene gets its canvas and the three in-level booster buttons assigned by field
            // name.
            GameObject canvas = Make.Child(null, "Canvas", typeof(RectTransform), typeof(Canvas), typeof(GameScene));
            Make.Set(canvas.GetComponent<GameScene>(), "canvas", canvas.GetComponent<Canvas>());
            Make.Set(canvas.GetComponent<GameScene>(), "Lightning", BoosterButton(canvas, "Lightning", BoosterType.Lightning));
            Make.Set(canvas.GetComponent<GameScene>(), "x2", BoosterButton(canvas, "x2", BoosterType.x2));
            Make.Set(canvas.GetComponent<GameScene>(), "back", BoosterButton(canvas, "back", BoosterType.Back));
            Make.Done(canvas);

            // LevelsFactory and Stopwatch stand at the scene root, outside the manager prefabs.
            Make.Child(null, "LevelsFactory", typeof(LevelsFactory));
            Make.Child(null, "Stopwatch", typeof(Stopwatch));

            // Pool.Get looks a structure up by obstacle type, so each type a level places needs
            // one among those built from the settings.
            Pool pool = Make.Child(null, "Pool", typeof(Pool)).GetComponent<Pool>();
            Make.Set(pool, "structures", Tiles.Structures(settings));
            Make.Set(pool, "gameSettings", settings);

            // The AppManager receives prefabs rather than instances, plus the Managers child to
            // put them under.
            GameObject app = Make.Child(null, "AppManager", typeof(AppManager));
            AppManager manager = app.GetComponent<AppManager>();
            Make.Set(manager, "managersParent", Make.Child(app, "Managers").transform);
            Make.Set(manager, "gameManagerPrefab", GameManagerPrefab(settings));
            Make.Set(manager, "guiManagerPrefab", GuiManagerPrefab());
            Make.Set(manager, "tutorialManagerPrefab", TutorialManagerPrefab());
            Make.Done(app);
        }

        /// An in-level booster button (the scene's Lightning, x2 and back objects): its press uses
        /// the booster, its amount group holds the count.
        static GameObject BoosterButton(GameObject canvas, string name, BoosterType type)
        {
            // ClickCall invokes its method with no arguments, so OnButtonPressed has to stay a
            // public parameterless method on the button.
            GameObject go = Make.Child(canvas, name, typeof(AnimatedButton), typeof(ClickCall), typeof(BuyBoosterInGameButton));
            BuyBoosterInGameButton button = go.GetComponent<BuyBoosterInGameButton>();
            button.boosterType = type;
            Make.Set(button, "gameScene", canvas.GetComponent<GameScene>());
            go.GetComponent<ClickCall>().target = button;
            go.GetComponent<ClickCall>().method = "OnButtonPressed";
            // The amount group is the object holding the count text shown on the button.
            GameObject amount = Make.Child(go, "amountGroup");
            button.amountGroup = amount;
            Make.Set(button, "amountText", Make.Child(amount, "amountText", typeof(Text)).GetComponent<Text>());
            return go;
        }

        static GameManager GameManagerPrefab(GameSettings settings)
        {
            // TilesFactory sits on the GameManager's own object and is handed to it below.
            GameObject go = Make.Prefab("GameManager", typeof(GameManager), typeof(TilesFactory));
            GameManager gameManager = go.GetComponent<GameManager>();

            GridController grid = Make.Child(go, "GridController", typeof(GridController)).GetComponent<GridController>();
            Make.Set(grid, "gridCellPrefab", Make.Done(Make.Prefab("GridCell", typeof(GridCell))).GetComponent<GridCell>());
            GameObject border = Make.Prefab("GameBorder", typeof(GameBorder));
            // The border prefab gets BorderLayer so the balls' Solid masks hit it.
            border.layer = BorderLayer;
            Make.Set(grid, "gameBordersPrefab", Make.Done(border).GetComponent<GameBorder>());
            Make.Set(grid, "remove3LinesPrefab", Make.Done(Make.Prefab("Remove3Lines", typeof(Remove3LinesController))));
            Make.Set(grid, "moveBackLineControllerPrefab", Make.Done(Make.Prefab("MoveBackLine", typeof(MoveBackLineController))).GetComponent<MoveBackLineController>());
            Make.Set(grid, "gameSettings", settings);
            // The grid and the spawner both point back at this same GameManager.
            grid.gameManager = gameManager;

            Ball ball = BallPrefab();
            BallsSpawner spawner = Make.Child(go, "BallsSpawner", typeof(BallsSpawner)).GetComponent<BallsSpawner>();
            // The spawner's ball prefab is also given to the preview drawer below.
            Make.Set(spawner, "ballPrefab", ball);
            Make.Set(spawner, "ballsObjectPoolprefab", BallsPoolPrefab(settings));
            Make.Set(spawner, "previewDrawerPrefab", PreviewDrawerPrefab(ball));
            Make.Set(spawner, "gameSettings", settings);
            spawner.gameManager = gameManager;

            // The GameManager is wired last, once the grid and spawner it refers to exist.
            Make.Set(gameManager, "gridController", grid);
            Make.Set(gameManager, "ballsSpawner", spawner);
            Make.Set(gameManager, "tilesFactory", go.GetComponent<TilesFactory>());
            return Make.Done(go).GetComponent<GameManager>();
        }

        static Ball BallPrefab()
        {
            // A sphere collider of radius 0.2 on the ball layer, which Solid leaves out, so balls
            // do not bounce off each other.
            GameObject go = Make.Prefab("Ball", typeof(SphereCollider), typeof(Ball), typeof(BallData));
            go.layer = BallLayer;
            go.GetComponent<SphereCollider>().radius = 0.2f;
            Make.Set(go.GetComponent<Ball>(), "ballCircleCollider", go.GetComponent<SphereCollider>());
            return Make.Done(go).GetComponent<Ball>();
        }

        /// The balls' pool with the physics that moves them beside it.
        static BallsObjectPool BallsPoolPrefab(GameSettings settings)
        {
            // PhysicsBalls sits on the pool's own object and gets that pool as its ObjectPool.
            GameObject go = Make.Prefab("BallsObjectPool", typeof(BallsObjectPool), typeof(PhysicsBalls));
            PhysicsBalls physics = go.GetComponent<PhysicsBalls>();
            // Both masks use Solid, so a ball's movement and its hits test only borders and tiles.
            Make.Set(physics, "mask", Solid);
            Make.Set(physics, "collisionBallMask", Solid);
            Make.Set(physics, "ObjectPool", go.GetComponent<BallsObjectPool>());
            Make.Set(physics, "gameSettings", settings);
            return Make.Done(go).GetComponent<BallsObjectPool>();
        }

        static PreviewDrawer PreviewDrawerPrefab(Ball ball)
        {
            GameObject go = Make.Prefab("PreviewDrawer", typeof(PreviewDrawer));
            PreviewDrawer drawer = go.GetComponent<PreviewDrawer>();
            // The drawer gets the same ball prefab that the spawner fires.
            Make.Set(drawer, "physicsBallPrefab", ball);
            Make.Set(drawer, "previewBallPrefab", Make.Done(Make.Prefab("PreviewBall", typeof(PreviewBall))).GetComponent<PreviewBall>());
            // The aim line uses the same Solid mask as the balls, so it stops on the same borders
            // and tiles.
            Make.Set(drawer, "collisionMask", Solid);
            return Make.Done(go).GetComponent<PreviewDrawer>();
        }

        /// The GUI with the game screen: the board's touch area, the aiming slider (its handle's
        /// drag begin and end are what Board sends to HandleEventTranslator) and the buttons.
        static GUIManager GuiManagerPrefab()
        {
            GameObject go = Make.Prefab("GUIManager", typeof(GUIManager));
            GameObject screen = Make.Child(go, "GameScreen", typeof(RectTransform), typeof(CanvasGroup), typeof(GameScreen));
            GameScreen gameScreen = screen.GetComponent<GameScreen>();
            Make.Set(gameScreen, "screenType", ScreenTypes.Game);
            Make.Set(gameScreen, "canvasGroup", screen.GetComponent<CanvasGroup>());
            // The Board child's CanvasEventTranslator takes the touches that Board sends to the
            // board rather than to the slider handle.
            Make.Set(gameScreen, "canvasEventTranslator", Make.Child(screen, "Board", typeof(RectTransform), typeof(CanvasEventTranslator)).GetComponent<CanvasEventTranslator>());

            GameObject slider = Make.Child(screen, "controlSlider", typeof(RectTransform), typeof(Slider), typeof(HandleEventTranslator));
            // The maximum stays at Unity's default of 1, so aiming runs from -1 to 1 with 0 in the
            // middle.
            slider.GetComponent<Slider>().minValue = -1f;
            Make.Set(slider.GetComponent<HandleEventTranslator>(), "slider", slider.GetComponent<Slider>());
            Make.Set(gameScreen, "controlSlider", slider.GetComponent<Slider>());

            GameObject hand = Make.Child(screen, "handObj", typeof(HandCanvas));
            // The hand starts hidden; the screen only gets a reference to it here.
            hand.SetActive(false);
            Make.Set(gameScreen, "handObj", hand.GetComponent<HandCanvas>());

            GUIManager gui = go.GetComponent<GUIManager>();
            // This GUI knows a single screen, the game screen.
            Make.Set(gui, "screenPrefabs", new List<BaseGUIScreen> { gameScreen });
            Make.Set(gui, "gameStates", Make.Asset<GameStatesValue>("GameStates"));
            return Make.Done(go).GetComponent<GUIManager>();
        }

        /// The tutorial's hand and red point start hidden; a level with a tutorial shows them.
        static TutorialManager TutorialManagerPrefab()
        {
            GameObject go = Make.Prefab("TutorialManager", typeof(TutorialManager));
            TutorialManager tutorial = go.GetComponent<TutorialManager>();
            // The tutorial data comes from the DataTutorial asset in Resources.
            Make.Set(tutorial, "dataTutorial", Make.Asset<DataTutorial>("DataTutorial"));
            GameObject hand = Make.Child(go, "hand", typeof(Hand));
            hand.SetActive(false);
            Make.Set(tutorial, "hand", hand.GetComponent<Hand>());
            GameObject redPoint = Make.Child(go, "redPoint", typeof(RedPoint));
            // RedPoint subscribes to the touch events in OnEnable, so while hidden it listens to
            // nothing; Init shows it and the first touch or handle press hides it again.
            redPoint.SetActive(false);
            Make.Set(tutorial, "redPoint", redPoint.GetComponent<RedPoint>());
            return Make.Done(go).GetComponent<TutorialManager>();
        }
    }
}

/*
 * Moves a rocket one tile per tick along the grid and reports each cell it enters. SetState picks
 * the direction and shows the matching sprite branch. SetData gives the start cell, grid size and
 * tile size. Both are needed before the first tick, because cells are counted in steps from the
 * start cell rather than read from the transform. Each enabled rocket adds one to
 * GridController.rocketsSky and removes it when disabled, and it stops moving while a pause is
 * open.
 */
using System;
using DalnoRa.Game.Popups;
using UnityEngine;

public class DestroyingRocket : MonoBehaviour
{
    #region Public Static Events

    public static event Action<int, int> OnDestroyingRocket;

    #endregion

    #region Inspector Variables

    [SerializeField] private SpriteRenderer spriteRenderer;

    [SerializeField] private Transform verticalParent;
    [SerializeField] private Transform horizontalParent;

    [SerializeField] private GameSettings gameSettings;

    #endregion Inspector Variables

    #region Private Variables

    private bool IsPaused = false;

    private DestroyingRocketStates destroyingRocketState;

    private Vector3 movingDirection;
    private int x;
    private int y;
    private int n;
    private int m;

    private int step;
    private float accTime;
    private float sizeTile;

    #endregion Private Variables

    #region Public methods

    private void OnEnable()
    {
        // The counter is balanced in OnDisable, which also runs when Destroy removes the rocket.
        GridController.rocketsSky++;
        GameScreen.OnMoveBackButtonClick += GameScreenOnOnMoveBackButtonClick;
        GameScreen.OnPauseButtonClick += OnPause;
        PausePopup.OnPausePopupsHide += OffPause;
        ExitGamePopup.OnExitPopupsHide += OffPause;
    }

    private void OnDisable()
    {
        GridController.rocketsSky--;
        GameScreen.OnMoveBackButtonClick -= GameScreenOnOnMoveBackButtonClick;
        GameScreen.OnPauseButtonClick -= OnPause;
        PausePopup.OnPausePopupsHide -= OffPause;
        ExitGamePopup.OnExitPopupsHide -= OffPause;
    }

    private void GameScreenOnOnMoveBackButtonClick()
    {
        // Each rocket subscribed here destroys itself when move back is pressed.
        Destroy(gameObject);
    }

    private void OnPause()
    {
        IsPaused = true;
    }

    private void OffPause()
    {
        IsPaused = false;
    }

    public void SetState(DestroyingRocketStates destroyingRocketState)
    {
        this.destroyingRocketState = destroyingRocketState;

        switch (destroyingRocketState)
        {
            case DestroyingRocketStates.Down:
                verticalParent.gameObject.SetActive(true);
                // A y scale of -1 mirrors the vertical sprite so it points downward; Left does the
                // same with x.
                verticalParent.localScale = new Vector3(1, -1, 1);

                movingDirection = Vector3.down;
                break;
            case DestroyingRocketStates.Left:
                horizontalParent.gameObject.SetActive(true);
                horizontalParent.localScale = new Vector3(-1, 1, 1);

                movingDirection = Vector3.left;
                break;
            case DestroyingRocketStates.Right:
                horizontalParent.gameObject.SetActive(true);
                horizontalParent.localScale = new Vector3(1, 1, 1);

                movingDirection = Vector3.right;
                break;
            case DestroyingRocketStates.Up:
                verticalParent.gameObject.SetActive(true);
                verticalParent.localScale = new Vector3(1, 1, 1);

                movingDirection = Vector3.up;
                break;
            default:
                verticalParent.gameObject.SetActive(true);
                verticalParent.localScale = new Vector3(1, -1, 1);
                
                movingDirection = Vector3.up;
                break;
        }
    }

    #endregion Public methods

    #region Private methods

    private void FixedUpdate()
    {
        if (IsPaused is false)
        {
            // Time.deltaTime inside FixedUpdate gives the fixed step, so with a 0.02 s step the
            // rocket advances on every second call. Any remainder is dropped when accTime resets
            // to 0.
            accTime += Time.deltaTime;

            if (accTime >= 0.04f)
            {
                step += 1;
                Move();
                BlowTilesDirection();
                accTime = 0;
            }
        }
    }

    private void Move()
    {
        transform.position += movingDirection * sizeTile;
    }

    private void BlowTilesDirection()
    {
        if (movingDirection == Vector3.down)
        {
            // Grid rows grow downward, so moving down adds step to y and moving up subtracts it.
            BlowTiles(x, y + step);
        }
        else if (movingDirection == Vector3.up)
        {
            BlowTiles(x, y - step);
        }
        else if (movingDirection == Vector3.left)
        {
            BlowTiles(x - step, y);
        }
        else if (movingDirection == Vector3.right)
        {
            BlowTiles(x + step, y);
        }
    }

    private void BlowTiles(int x, int y)
    {
        // Cells with 0 <= x < n and 0 <= y < m + 2 are reported. Outside them, a rocket within
        // three cells of that area flies on silently, and one further out is destroyed. With n =
        // 8, x = -3 or 11 flies on, while x = -4 or 12 destroys it.
        if (x >= 0 && y >= 0 && x < n && y < m + 2)
        {
            OnDestroyingRocket?.Invoke(x, y);
        }
        else if (!(x >= -3 && y >= -3 && x <= n + 3 && y <= m + 2 + 3))
        {
            Destroy(gameObject);
        }
    }

    #endregion Private methods

    #region GettersSetters

    public void SetData(int x, int y, int n, int m, float sizeTile)
    {
        this.x = x;
        this.y = y;
        this.n = n;
        this.m = m;
        this.sizeTile = sizeTile;
    }

    #endregion GettersSetters
}

/*
 * Unkillable tile that shrinks its sprites and, when its structure data enables it, spins about
 * the Z axis on each physics step.
 */
using UnityEngine;

public class RotatingUnkillableTile : UnkillableTile
{
    [SerializeField] private float deltaAngle = 2f;
    [SerializeField, Tooltip("Что бы фигура влезла между плитками при поворте 45 гр")] protected float scaleRotate = 0.8f;
    private UnkillableTileTypes unkillableTileType;
    private float angle = 0f;
    private bool isRotating;
    private bool isClockwise;
    private int i=1;

    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);
        // Init expects an UnkillableObstacleStructure; these as casts give null for any other
        // structure type.
        unkillableTileType = (structure as UnkillableObstacleStructure).UnkillableTileType;
        isRotating = (structure as UnkillableObstacleStructure).IsRotating;
        isClockwise = (structure as UnkillableObstacleStructure).IsClockwise;
    }

    protected override void SetupScale(Vector3 scaleVector)
    {
        base.SetupScale(scaleVector);

        // Applied after the base setup, so the base size is reduced; with the default 0.8, a 1 by
        // 1 size becomes 0.8 by 0.8.
        tileSpriteRenderer.size *= scaleRotate;
        if (underTile != null)
        {
            underTile.size *= scaleRotate;
        }
    }

    /// <summary>
    /// Runs on the fixed timestep, so the speed is deltaAngle degrees per physics step, whatever
    /// the frame rate.
    /// </summary>
    private void FixedUpdate()
    {
        if (isRotating)
        {
            
            if (isClockwise)
                angle += deltaAngle;
            else
                angle -= deltaAngle;
            // Pulls the angle back after it passes a full turn, so with steps of 2 it goes from
            // 362 to 2.
            if (Mathf.Abs(angle) > 360)
            {
                if (angle > 0) angle -= 360;
                else angle += 360;
            }
            this.transform.localRotation = Quaternion.Euler(0, 0, angle);
        }
    }
}

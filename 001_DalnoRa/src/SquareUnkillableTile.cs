using UnityEngine;

public class SquareUnkillableTile : RotatingUnkillableTile
{
    [SerializeField] BoxCollider[] boxCollider;

    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);
    }

    protected override void SetupScale(Vector3 scaleVector)
    {
        // Each box collider's size is multiplied by the inherited scaleRotate rather than
        // scaleVector, so every call compounds the size again.
        for (int i = 0; i < boxCollider.Length; i++)
        {
            boxCollider[i].size = boxCollider[i].size * scaleRotate;
        }
        // Base scaling runs after all colliders are resized.
        base.SetupScale(scaleVector);
    }
}

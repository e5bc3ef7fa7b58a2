/*
 * Draws an aiming preview as a row of pooled balls along a bounce line. DrawPreview sphere-casts
 * from the start along the direction. SecondTouch then reflects off the hit normal and builds a
 * three-point line: the start, the contact centre, and a far point along the reflection.
 * SpawnPreviewBalls lays the pool along that line at fixed spacing. Init must run first to fill
 * the pool. AppearPreview and ClearPreview fade the whole pool in and out, and each does nothing
 * if the pool is already in that state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class PreviewDrawer : MonoBehaviour
{
    public bool IsAppeared { get; set; }
    
    [SerializeField] private int previewBallsCount = 15;
    [SerializeField] private float distanceBetweenPreviewBalls = 1f;

    [SerializeField] private Ball physicsBallPrefab;
    [SerializeField] private PreviewBall previewBallPrefab;
    [SerializeField] private LayerMask collisionMask;

    private List<PreviewBall> previewBalls = new List<PreviewBall>();
    private List<Vector2> previewLinePositions = new List<Vector2>();
    private RaycastHitHelper raycastHitHelper;

    private Ball phycisBallCheck;
    private Vector2 physicsBallSpawnPosition;
    private Vector2 physicsBallHitPosition;
    private Vector2 physicsBallStopPosition;

    private Vector2 EndPointNormal;
    private Vector2 EndPOINT;

    private float ballSize;
    private int previousActiveBallsCount;

    private Vector3 normal;

    public void Init(float ballSize)
    {
        InitPool(previewBallsCount);
        this.ballSize = ballSize;
        previousActiveBallsCount = 0;
        // ClearPreview destroys this ball, so it exists only from Init until the next clear.
        phycisBallCheck = Instantiate(physicsBallPrefab, transform);
    }

    public void DrawPreview(Vector2 startPosition, Vector2 direction)
    {
        previewLinePositions.Clear();
        previewLinePositions.Add(startPosition);

        // Initial collision check
        Vector2 hitPosition = startPosition;
        // If nothing is hit within 1000 units, the line bends at the start with no normal, so it
        // runs straight along the direction.
        normal = Vector3.zero;
        // Physics.SphereCast is the 3D query; the 2D points lie at z = 0.
        if (Physics.SphereCast(startPosition, ballSize, direction, out var hit, 1000f, collisionMask,
                QueryTriggerInteraction.Ignore))
        {
            // Moving hit.distance along the normalized direction gives the sphere's centre at
            // contact, not the contact point itself.
            hitPosition = startPosition + direction.normalized * hit.distance;
            normal = hit.normal;
        }
        physicsBallSpawnPosition = hitPosition;

        SecondTouch(direction, normal);
    }

    public void SecondTouch(Vector2 inDirection, Vector2 normal)
    {
        previewLinePositions.Add(physicsBallSpawnPosition);

        EndPointNormal = Vector2.Reflect(inDirection, normal);

        // The reflected vector is not normalized, so the end point lies 100 times its length away:
        // a direction of length 2 gives 200 units.
        EndPOINT = new Vector2(EndPointNormal.x * 100, EndPointNormal.y * 100);

        previewLinePositions.Add(EndPOINT + physicsBallSpawnPosition);
        SpawnPreviewBalls(previewLinePositions);
    }
    
    public void ClearPreview()
    {
        if (!IsAppeared)
        {
            return;
        }

        foreach (var previewBall in previewBalls)
        {
            previewBall.FadeIn();
        }
        
        if (phycisBallCheck != null)
        {
            Destroy(phycisBallCheck.gameObject);
        }

        IsAppeared = false;
    }

    public void AppearPreview()
    {
        if (IsAppeared)
        {
            return;
        }

        foreach (var previewBall in previewBalls)
        {
            previewBall.FadeOut();
        }

        IsAppeared = true;
    }
    
    private void InitPool(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PreviewBall ball = Instantiate(previewBallPrefab, transform);
            ball.BallTransform.position = Vector2.zero;
            ball.gameObject.SetActive(false);
            ball.SetValue(i, count);
            previewBalls.Add(ball);
        }
    }

    public void SpawnPreviewBalls(List<Vector2> positions)
    {
        var segmentIndex = 0;
        var ballCountInSegment = 0;
        // Lengths are kept squared and compared with squared offsets, which avoids square roots.
        var segmentLength = CalculateSegmentLength(positions, segmentIndex);
        var poolIndex = 0;

        for (var i = 0; i < previewBallsCount; i++)
        {
            var direction = CalculatePreviewBallPosition(positions, segmentIndex, ballCountInSegment);
            
            // When the next ball would pass the end of the segment, counting moves to the next
            // segment, and reaching the last point ends placement. With spacing 1 and a first
            // segment of length 2.5, balls sit at 1 and 2. The third check gives 3 > 2.5, so that
            // ball goes 1 unit past the bounce point.
            if (segmentLength < direction.sqrMagnitude)
            {
                var nextDirection = positions[segmentIndex + 1] - positions[segmentIndex];
                
                segmentIndex++;

                if (segmentIndex == positions.Count - 1)
                {
                    break;
                }
                
                segmentLength = CalculateSegmentLength(positions, segmentIndex);
                ballCountInSegment = 0;
            }

            ballCountInSegment++;

            var ball = previewBalls[poolIndex];
            ball.gameObject.SetActive(true);
            ball.BallTransform.position = (Vector2) positions[segmentIndex] +
                                          (positions[segmentIndex + 1] - positions[segmentIndex]).normalized *
                                          ballCountInSegment * distanceBetweenPreviewBalls;

            poolIndex++;
        }

        if (poolIndex < previousActiveBallsCount)
        {
            // Balls left on from a longer previous line are switched off; none are touched when
            // this line uses at least as many.
            for (var i = poolIndex; i < previewBallsCount; i++)
            {
                previewBalls[i].gameObject.SetActive(false);
            }
        }

        previousActiveBallsCount = poolIndex;
    }

    private float CalculateSegmentLength(List<Vector2> positions, int segmentIndex)
    {
        return (positions[segmentIndex + 1] - positions[segmentIndex]).sqrMagnitude;
    }

    private Vector2 CalculatePreviewBallPosition(List<Vector2> positions, int segmentIndex, int ballsCountInSegment)
    {
        return (positions[segmentIndex + 1] - positions[segmentIndex]).normalized * (ballsCountInSegment + 1) *
            distanceBetweenPreviewBalls;
    }
}

/*
 * Moves pooled balls each physics step without rigidbodies. Each ball's direction, position and
 * destroy flag are copied into native arrays. Each ball is then sphere-cast forward by one step's
 * length, moved to the hit or the full length, and has its direction reflected off solid hits.
 * Results go back to the pool data and transforms, and hits are reported to tiles, obstacles and
 * borders. Index i names the same ball in the pool's transform, data and used lists, and every job
 * is completed right after scheduling, so the stages run in strict order.
 */
using prilabex;
using System.Collections.Generic;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Jobs;

public class PhysicsBalls : MonoBehaviour
{

    [SerializeField] private LayerMask mask;

    /// <summary>
    /// Static, so every instance shares these flags. FixedUpdate does nothing until physicsBalls is
    /// true, and speedBoost multiplies the step length by BallSpeedUpMultiplier.
    /// </summary>
    public static bool speedBoost = false;
    public static bool physicsBalls = false;
    float speed;
    float speedBoostX;
    float deltaTime;
    float length;
    float accTime;

    [SerializeField] private BallsObjectPool ObjectPool;
    [SerializeField] private GameSettings gameSettings;
    [SerializeField] private LayerMask collisionBallMask;

    [SerializeField] List<Transform> tranformList;
    [SerializeField] List<SphereCollider> sphereCollidersList;
    [SerializeField] List<BallData> ballsData;

    NativeArray<SpherecastCommand> commandsCast;
    NativeArray<RaycastHit> resultsCast;
    TransformAccessArray transformArray;

    NativeArray<float3> direction;
    NativeArray<float3> position;
    /// <summary>
    /// Per-ball state: 0 moves normally; 1 is frozen and gets no position update; 2 marks a ball
    /// whose cast hit the bottom border this step, which still moves this step.
    /// </summary>
    NativeArray<int> isYminToDestroy;

    NativeArray<ResultatHit> resultatHitsPool;
    /// <summary>
    /// Scratch value refilled for each ball in RaycastHit_TO_ResultatHit before it is copied into
    /// resultatHitsPool.
    /// </summary>
    ResultatHit resultatHit;

    int count;


    private void OnEnable()
    {
        // Speed and multiplier are read only on enable, so settings changed while enabled take
        // effect at the next enable.
        speed = gameSettings.BallSpeed;
        speedBoostX = gameSettings.BallSpeedUpMultiplier;
        collision.layerMask = collisionBallMask;
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate Unity returns the fixed timestep here. Example: BallSpeed 10 and a
        // 0.02 s step give length 0.2; a multiplier of 2 makes it 0.4, the farthest any ball can
        // travel this step.
        deltaTime = Time.deltaTime;
        length = speed * deltaTime;
        if (speedBoost)
        {
            length = length * speedBoostX;
        }


        // The lists are re-read every step, so balls added or removed since the last step are
        // included. Every per-ball array is sized by the transform count, and the other lists must
        // be at least that long.
        tranformList = ObjectPool.ball_transform;
        sphereCollidersList = ObjectPool.sphereColliders;
        ballsData = ObjectPool.ballData;

        count = tranformList.Count;

        if (count != 0 && physicsBalls == true)
        {
            // TempJob arrays live only for this step and are disposed at the end of the block.
            commandsCast = new NativeArray<SpherecastCommand>(count, Allocator.TempJob);
            resultsCast = new NativeArray<RaycastHit>(count, Allocator.TempJob);
            transformArray = new TransformAccessArray(tranformList.ToArray());
            direction = new NativeArray<float3>(count, Allocator.TempJob);
            resultatHitsPool = new NativeArray<ResultatHit>(count, Allocator.TempJob);
            position = new NativeArray<float3>(count, Allocator.TempJob);
            isYminToDestroy = new NativeArray<int>(count, Allocator.TempJob);


            convertDirection(ballsData);
            convertPosition(ballsData);
            convertisYminToDestroy(ObjectPool.m_usedList);


            DirectionNormal_JOB directionNormal_Job = new DirectionNormal_JOB
            {
                direction = direction,
                result = new NativeArray<Vector3>(count, Allocator.TempJob)
            };
            // A batch size equal to count puts all balls in one batch, and Complete blocks at
            // once, so this output is ready before the next stage reads it.
            JobHandle directionNormal_JobHandle = directionNormal_Job.Schedule(count, count);
            directionNormal_JobHandle.Complete();


            // Every ball casts with the first collider's radius, so the cast treats all balls as
            // that size.
            RaycastCommands_JOB raycastCommands_Job = new RaycastCommands_JOB
            {
                startingPoint = position,
                radius = sphereCollidersList[0].radius,
                direction = directionNormal_Job.result,
                distance = length,
                mask = mask,
                commands = new NativeArray<SpherecastCommand>(count, Allocator.TempJob)
            };
            JobHandle raycastCommands_JobHandle = raycastCommands_Job.Schedule(count, count);
            raycastCommands_JobHandle.Complete();


            // There is one result per command. A ball whose cast hits nothing gets a result with a
            // null collider.
            var CommandCast_JobHandle = SpherecastCommand.ScheduleBatch(raycastCommands_Job.commands, resultsCast, count);
            CommandCast_JobHandle.Complete();


            // Burst jobs cannot use managed collider references, so hits are flattened into
            // ResultatHit with 0/1 ints. This pass also flags balls that hit the bottom border.
            RaycastHit_TO_ResultatHit(resultsCast);


            // Per-ball travel distance. Example with length 0.4: a solid hit at 0.15 gives 0.15, a
            // trigger hit at 0.15 gives 0.16, and no hit gives 0.4.
            Shift_JOB shift_Job = new Shift_JOB
            {
                hit = resultatHitsPool,
                shiftNullCollision = length,
                result = new NativeArray<float>(count, Allocator.TempJob)
            };
            JobHandle shift_JobHandle = shift_Job.Schedule(count, count);
            shift_JobHandle.Complete();


            // The new direction is written to the pool's data by convertDirection2. The position
            // update below still moves along this step's old normalized direction.
            DirectionNew_JOB directionNew_JOB = new DirectionNew_JOB
            {
                hit = resultatHitsPool,
                direction = direction,
                resultZ = new NativeArray<float3>(count, Allocator.TempJob),
                result = new NativeArray<float3>(count, Allocator.TempJob)
            };
            JobHandle directionNew_JOBHandle = directionNew_JOB.Schedule(count, count);
            directionNew_JOBHandle.Complete();
            convertDirection2(directionNew_JOB.result);


            // Example: position (0,0,0), direction (1,-1,0) normalized to about (0.707,-0.707,0),
            // and shift 0.2 give about (0.141,-0.141,0).
            UpdatePosition_JOB updatePosition_Job = new UpdatePosition_JOB
            {
                isYminToDestroy = isYminToDestroy,
                position = position,
                shift = shift_Job.result,
                normal = directionNormal_Job.result,
                result = new NativeArray<float3>(count, Allocator.TempJob),
                assistant = new NativeArray<float3>(count, Allocator.TempJob)
            };
            JobHandle updatePosition_JobHandle = updatePosition_Job.Schedule(count, count);
            updatePosition_JobHandle.Complete();


            // Data positions are saved only for flags 0 and 2. Frozen balls keep their old data,
            // and their zero-filled result entries are never used.
            safePosition(updatePosition_Job.result);

            ApplyPosition2 apply2 = new ApplyPosition2
            {
                isYminToDestroy = isYminToDestroy,
                point = updatePosition_Job.result
            };
            JobHandle ApplyPosition2_JobHandle;
            ApplyPosition2_JobHandle = apply2.Schedule(transformArray);
            ApplyPosition2_JobHandle.Complete();


            // Hit reactions run after the balls have moved, on the main thread, because they call
            // component methods.
            CollisionEnter(resultsCast);

            // Flags are stored back as bools: 0 becomes false, and 1 or 2 becomes true. So a ball
            // that hit the bottom border moves once more this step and is frozen from the next
            // step on.
            safeisYminToDestroy(isYminToDestroy);

            commandsCast.Dispose();
            resultsCast.Dispose();
            transformArray.Dispose();
            direction.Dispose();
            raycastCommands_Job.commands.Dispose();
            shift_Job.result.Dispose();
            directionNormal_Job.result.Dispose();
            directionNew_JOB.result.Dispose();
            directionNew_JOB.resultZ.Dispose();
            resultatHitsPool.Dispose();
            position.Dispose();
            updatePosition_Job.result.Dispose();
            updatePosition_Job.assistant.Dispose();
            isYminToDestroy.Dispose();
        }
    }

    //=========================================================================================================================

    void convertDirection(List<BallData> hitBall)
    {
        for (int i = 0; i < count; i++)
        {
            direction[i] = hitBall[i].data.Direction;
        }
    }

    void convertPosition(List<BallData> hitBall)
    {
        for (int i = 0; i < count; i++)
        {
            position[i] = hitBall[i].data.Transform;
        }
    }

    void convertisYminToDestroy(List<Ball> Ball)
    {
        for (int i = 0; i < count; i++)
        {
            isYminToDestroy[i] = Ball[i].isYminToDestroy == false ? 0 : 1;
        }
    }

    void convertDirection2(NativeArray<float3> val)
    {
        for (int i = 0; i < count; i++)
        {
            ObjectPool.ballData[i].data.Direction = val[i];
        }
    }

    void safePosition(NativeArray<float3> val)
    {
        for (int i = 0; i < count; i++)
        {
            if (isYminToDestroy[i] == 0 || isYminToDestroy[i] == 2)
            {
                ObjectPool.ballData[i].data.Transform = val[i];
            }
        }
    }

    void safeisYminToDestroy(NativeArray<int> val)
    {
        for (int i = 0; i < count; i++)
        {
            ObjectPool.m_usedList[i].isYminToDestroy = isYminToDestroy[i] == 0 ? false : true;
        }
    }

    void RaycastHit_TO_ResultatHit(NativeArray<RaycastHit> val)
    {
        for (int i = 0; i < count; i++)
        {
            resultatHit.collider = val[i].collider == null ? 0 : 1;
            resultatHit.distance = val[i].distance;
            if (resultatHit.collider == 0)
            {
                resultatHit.isTrigger = 0;
            }
            else
            {
                // Setting flag 2 here happens before the position stages read isYminToDestroy, so
                // the ball still moves this step.
                if (val[i].collider.GetComponent<GameBorder>() != null)
                {
                    if (val[i].collider.GetComponent<GameBorder>().DownGameBorder == true)
                        isYminToDestroy[i] = 2;
                }
                resultatHit.isTrigger = val[i].collider.isTrigger == false ? 0 : 1;
            }
            resultatHit.normal = val[i].normal;
            resultatHit.point = val[i].point;
            resultatHitsPool[i] = resultatHit;
        }
    }

    /// <summary>
    /// One Collision object is reused for all hits, and its ballData is overwritten before each
    /// call, so a receiver that keeps it sees later balls' data.
    /// </summary>
    prilabex.Collision collision = new prilabex.Collision();
    void CollisionEnter(NativeArray<RaycastHit> val)
    {
        for (int i = 0; i < count; i++)
        {
            if (val[i].collider != null)
            {
                collision.ballData = ballsData[i];

                // A solid hit goes to the first matching component. TileHP loses one newHP;
                // otherwise a BaseObstacleTile or a GameBorder gets OnCollisionHit, and a bottom
                // border also calls OnNeedDown on the ball.
                if (val[i].collider.isTrigger == false)
                {
                    if (val[i].collider.GetComponent<TileHP>() != null)
                    {
                        val[i].collider.GetComponent<TileHP>().hp.newHP--;
                    }
                    else if (val[i].collider.GetComponent<BaseObstacleTile>() != null)
                    {
                        val[i].collider.GetComponent<BaseObstacleTile>().OnCollisionHit(collision);
                    }
                    else if (val[i].collider.GetComponent<GameBorder>() != null)
                    {
                        val[i].collider.GetComponent<GameBorder>().OnCollisionHit(collision);
                        if (val[i].collider.GetComponent<GameBorder>().DownGameBorder)
                        {
                            ObjectPool.m_usedList[i].OnNeedDown();
                        }
                    }
                }
                else
                {
                    // Trigger hits call OnTriggerHit on BaseObstacleTile, so a trigger collider in
                    // the cast mask without that component makes GetComponent return null here.
                    val[i].collider.GetComponent<BaseObstacleTile>().OnTriggerHit(collision);
                }
            }
        }
    }

    //=========================================================================================================================

    [BurstCompile]
    private struct UpdatePosition_JOB : IJobParallelFor
    {
        [ReadOnly] public NativeArray<int> isYminToDestroy;
        [ReadOnly] public NativeArray<float3> position;
        [ReadOnly] public NativeArray<float> shift;
        [ReadOnly] public NativeArray<Vector3> normal;
        [WriteOnly] public NativeArray<float3> result;
        public NativeArray<float3> assistant;

        public void Execute(int i)
        {
            if (isYminToDestroy[i] == 0 || isYminToDestroy[i] == 2)
            {
                // assistant holds only the offset. Here normal is the normalized travel direction,
                // not the surface normal.
                assistant[i] = normal[i] * shift[i];
                result[i] = position[i] + assistant[i];
            }
        }
    }

    [BurstCompile]
    private struct RaycastCommands_JOB : IJobParallelFor
    {
        [ReadOnly] public NativeArray<float3> startingPoint;
        [ReadOnly] public float radius;
        [ReadOnly] public NativeArray<Vector3> direction;
        [ReadOnly] public float distance;
        [ReadOnly] public LayerMask mask;
        [WriteOnly] public NativeArray<SpherecastCommand> commands;

        public void Execute(int i)
        {
            commands[i] = new SpherecastCommand(startingPoint[i], radius, direction[i], distance, mask);
        }
    }

    [BurstCompile]
    private struct ApplyPosition2 : IJobParallelForTransform
    {
        [ReadOnly] public NativeArray<int> isYminToDestroy;
        [ReadOnly] public NativeArray<float3> point;

        void IJobParallelForTransform.Execute(int index, TransformAccess transform)
        {
            if (isYminToDestroy[index] == 0 || isYminToDestroy[index] == 2)
            {
                transform.localPosition = point[index];
            }
        }
    }

    [BurstCompile]
    private struct Shift_JOB : IJobParallelFor
    {
        [ReadOnly] public NativeArray<ResultatHit> hit;
        [ReadOnly] public float shiftNullCollision;
        [WriteOnly] public NativeArray<float> result;

        public void Execute(int i)
        {
            if (hit[i].collider == 1 && hit[i].isTrigger == 0)
            {
                result[i] = hit[i].distance;
            }
            else if (hit[i].collider == 1 && hit[i].isTrigger == 1)
            {
                // A trigger hit moves the ball 0.01 beyond the contact distance instead of
                // stopping at the surface.
                result[i] = hit[i].distance + 0.01f;
            }
            else
            {
                result[i] = shiftNullCollision;
            }
        }
    }

    [BurstCompile]
    private struct DirectionNormal_JOB : IJobParallelFor
    {
        [ReadOnly] public NativeArray<float3> direction;
        [WriteOnly] public NativeArray<Vector3> result;

        public void Execute(int i)
        {
            // normalizesafe returns zero for a zero-length direction instead of NaN.
            result[i] = math.normalizesafe(direction[i]);
        }
    }

    [BurstCompile]
    private struct DirectionNew_JOB : IJobParallelFor
    {
        [ReadOnly] public NativeArray<ResultatHit> hit;
        [ReadOnly] public NativeArray<float3> direction;
        public NativeArray<float3> resultZ;
        [WriteOnly] public NativeArray<float3> result;

        public void Execute(int i)
        {
            if (hit[i].collider == 1 && hit[i].isTrigger == 0)
            {
                // Example: direction (1,-1,0) reflected off normal (0,1,0) gives (1,1,0). z is
                // then zeroed so balls stay in the XY plane even under a tilted surface normal.
                resultZ[i] = math.reflect(direction[i], hit[i].normal);
                result[i] = new float3(resultZ[i].x, resultZ[i].y, 0f);
            }
            else
            {
                // Trigger hits and misses keep their direction unchanged.
                result[i] = direction[i];
            }
        }
    }

    /// <summary>
    /// A blittable copy of RaycastHit for Burst jobs, where collider and isTrigger are 1 for true
    /// and 0 for false.
    /// </summary>
    public struct ResultatHit
    {
        public int collider;
        public float3 point;
        public float3 normal;
        public float distance;
        public int isTrigger;
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The balls of the volleys. The balls in play are kept in four lists, index by index (the ball,
/// its transform, its collider, its data), which PhysicsBalls walks each step; returned balls wait
/// inactive for the next volley.
/// </summary>
public class BallsObjectPool : MonoBehaviour
{
    public List<Ball> m_usedList = new List<Ball>();
    public List<Transform> ball_transform = new List<Transform>();
    public List<SphereCollider> sphereColliders = new List<SphereCollider>();
    public List<BallData> ballData = new List<BallData>();

    private Ball prefab;
    private readonly List<Ball> freeList = new List<Ball>();

    public void SetPrefab(Ball prefab)
    {
        this.prefab = prefab;
    }

    public Ball Get()
    {
        Ball ball;
        if (freeList.Count > 0)
        {
            ball = freeList[freeList.Count - 1];
            freeList.RemoveAt(freeList.Count - 1);
        }
        else
        {
            ball = Instantiate(prefab, transform);
        }

        m_usedList.Add(ball);
        ball_transform.Add(ball.BallTransform);
        sphereColliders.Add(ball.BallCircleCollider);
        ballData.Add(ball.GetComponent<BallData>());
        return ball;
    }

    public void ReturnObject(Ball ball)
    {
        int index = m_usedList.IndexOf(ball);
        m_usedList.RemoveAt(index);
        ball_transform.RemoveAt(index);
        sphereColliders.RemoveAt(index);
        ballData.RemoveAt(index);

        ball.gameObject.SetActive(false);
        freeList.Add(ball);
    }
}

/*
 * Caches the Transform on first access through ObjectTransform, so later reads skip the
 * GetComponent lookup.
 */
using UnityEngine;

public class PoolableObject : MonoBehaviour
{
    private Transform objectTransform;

    public Transform ObjectTransform
    {
        get
        {
            if (objectTransform == null)
            {
                objectTransform = GetComponent<Transform>();
            }
            return objectTransform;
        }
    }
}

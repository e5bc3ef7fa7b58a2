/*
 * Contract for an object that receives 2D trigger entries reported by a child collider.
 */
using UnityEngine;

public interface ITriggerParent
{
    void OnChildTriggerEnter(Collider2D collider);
}

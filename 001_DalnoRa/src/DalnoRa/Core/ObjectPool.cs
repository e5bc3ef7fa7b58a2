/*
 * Hands out copies of one prefab from a stack and creates a new child of the pool only when the
 * stack is empty. Returned objects are deactivated and pushed, so the most recently returned one
 * is reused first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalnoRa.Core
{
    /// <summary>
    /// Keeps copies of a prefab to be reused instead of created and destroyed each time.
    /// </summary>
    public class ObjectPool : MonoBehaviour
    {
        [SerializeField] private GameObject prefab;

        private readonly Stack<GameObject> available = new Stack<GameObject>();

        public GameObject GetObject()
        {
            var obj = available.Count > 0 ? available.Pop() : Instantiate(prefab, transform);
            var pooledObject = obj.GetComponent<PooledObject>();
            if (pooledObject == null)
            {
                // Each object handed out carries a PooledObject pointing at this pool, added on
                // first use if the prefab lacks one.
                pooledObject = obj.AddComponent<PooledObject>();
            }
            pooledObject.pool = this;
            obj.SetActive(true);
            return obj;
        }

        public void ReturnObject(GameObject obj)
        {
            obj.SetActive(false);
            available.Push(obj);
        }
    }
}

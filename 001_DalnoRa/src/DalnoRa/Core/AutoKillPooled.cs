using UnityEngine;

namespace DalnoRa.Core
{
    /// <summary>
    /// This script is just a helper that returns the game object after a certain 
    /// amount of seconds.
    /// </summary>
    public class AutoKillPooled : MonoBehaviour
    {
        /// <summary>
        /// Time of life for the game object.
        /// </summary>
        public float time = 2.0f;

        private PooledObject pooledObject;
        private float accTime;

        /// <summary>
        /// Pooled instances are re-enabled rather than recreated, so the timer restarts here.
        /// Without this, a reused object would go straight back to the pool on its first frame.
        /// </summary>
        private void OnEnable()
        {
            accTime = 0.0f;
        }

        private void Start()
        {
            pooledObject = GetComponent<PooledObject>();
        }

        private void Update()
        {
            accTime += Time.deltaTime;
            if (accTime >= time)
            {
                pooledObject.pool.ReturnObject(gameObject);
            }
        }
    }

}

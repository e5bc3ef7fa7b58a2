using UnityEngine;

namespace DalnoRa.Core {
    /// <summary>
    /// Represents an object that has been pooled.
    /// </summary>
    public class PooledObject : MonoBehaviour {

        /// <summary>
        /// The pool where this object belongs to.
        /// </summary>
        public ObjectPool pool;
    }

}

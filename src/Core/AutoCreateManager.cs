using UnityEngine;

namespace TelneDor.Core
{
    // ---------------------------------------------------------------------------
    public class AutoCreateManager<T> : AutoCreateSingleton<T> where T : MonoBehaviour
    {
        // ---------------------------------------------------------------------------
        /// <summary>
        /// Registers a manager placed by hand as well as one made by Create.
        /// </summary>
        protected virtual void Awake()
        {
            Singleton<T>.Instance = this as T;
        }
    }
}

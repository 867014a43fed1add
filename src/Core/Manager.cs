/*
 * A MonoBehaviour base whose Awake stores itself as Singleton<T>.Instance, so the most recently
 * awoken one replaces any earlier one.
 */
using UnityEngine;

namespace TelneDor.Core
{
    // ---------------------------------------------------------------------------
    public class Manager<T> : Singleton<T> where T : MonoBehaviour
    {
        // ---------------------------------------------------------------------------
        protected virtual void Awake()
        {
            Instance = this as T;
        }
    }
}

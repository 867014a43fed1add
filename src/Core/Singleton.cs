/*
 * Each closed T has its own static Instance, which only subclasses can set.
 */
using UnityEngine;

namespace TelneDor.Core
{
    // ---------------------------------------------------------------------------
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance { get; protected set; }
    }
}

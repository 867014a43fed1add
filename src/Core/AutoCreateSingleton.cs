/*
 * Gives a MonoBehaviour type a lazily created singleton: reading Instance returns the live
 * Singleton<T> instance or, when there is none, builds a fresh GameObject carrying T and stores it
 * there. Once the application has begun quitting, no new instance is created.
 */
using UnityEngine;

namespace TelneDor.Core
{
    // ---------------------------------------------------------------------------
    public class AutoCreateSingleton<T> : Singleton<T> where T : MonoBehaviour
    {
        /// <summary>
        /// Static fields are per closed generic type, so each T tracks quitting separately.
        /// </summary>
        static bool _quitting = false;
        // ---------------------------------------------------------------------------
        protected static new T Instance
        {
            get
            {
                T instance = Singleton<T>.Instance;

                // Unity's bool conversion treats a destroyed component as false, so a destroyed
                // instance gets replaced.
                if (instance)
                    return instance;

                AutoCreateSingleton<T>.Create();
                return Singleton<T>.Instance;
            }
        }
        // ---------------------------------------------------------------------------
        public static void Create()
        {
            if (_quitting || Singleton<T>.Instance != null)
                return;

            GameObject go = new GameObject(typeof(T).FullName);
            Singleton<T>.Instance = go.AddComponent<T>();
        }
        // ---------------------------------------------------------------------------
        protected virtual void OnApplicationQuit()
        {
            _quitting = true;
        }
        // ---------------------------------------------------------------------------
    }
}

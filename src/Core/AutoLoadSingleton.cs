/*
 * Makes a MonoBehaviour singleton that comes from a prefab. The first Instance read with no live
 * instance loads a Resources prefab named after T's short type name, instantiates it and registers
 * its T component. Creation is attempted at most once per T, and never after the application
 * starts quitting.
 */
using UnityEngine;

namespace TelneDor.Core
{
    // ---------------------------------------------------------------------------
    public abstract class AutoLoadSingleton<T> : Singleton<T> where T : MonoBehaviour
    {
        static bool _quitting = false;
        /// <summary>
        /// Set before loading and never cleared, so if the prefab is missing or has no T component,
        /// later Instance reads return no instance instead of retrying.
        /// </summary>
        static bool _createLocked = false;
        // ---------------------------------------------------------------------------
        public static bool Quitting { get { return _quitting; } }
        // ---------------------------------------------------------------------------
        protected static new T Instance
        {
            get
            {
                T instance = Singleton<T>.Instance;

                if (instance)
                    return instance;

                AutoLoadSingleton<T>.Create();
                return Singleton<T>.Instance;
            }
        }
        // ---------------------------------------------------------------------------
        public static void Create()
        {
            if (_createLocked || _quitting || Singleton<T>.Instance != null)
                return;

            _createLocked = true;

            MonoBehaviour.print(typeof(T).FullName);

            GameObject prefab = Resources.Load(typeof(T).Name) as GameObject;
            if (prefab != null)
            {
                GameObject gobj = MonoBehaviour.Instantiate(prefab) as GameObject;
                T instance = gobj.GetComponent<T>();
                if (instance)
                {
                    // Renames the clone to the full type name, replacing Unity's default clone
                    // name.
                    instance.name = typeof(T).FullName;
                    Singleton<T>.Instance = instance;
                }
            }
        }
        // ---------------------------------------------------------------------------
        protected virtual void OnApplicationQuit()
        {
            _quitting = true;
        }
    }
}

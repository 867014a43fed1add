// Stand-in for the Unity engine: objects, GameObjects and components, written from TelneDor's
// callers. Awake is sent when a component is added; prefabs (see Resources) are not awake.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // ---------------------------------------------------------------------------
    public class Object
    {
        public virtual string name { get; set; }
        // ---------------------------------------------------------------------------
        public static implicit operator bool(Object obj)
        {
            // True for any reference that is not null; Unity's operator also gives false for an
            // object that has been destroyed.
            return !ReferenceEquals(obj, null);
        }
        // ---------------------------------------------------------------------------
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned here, since any other Object fails this cast. The
            // clone gets fresh, awake components of the same types with none of the source's field
            // values, where Unity copies serialized fields.
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.components)
                clone.AddComponent(component.GetType(), true);
            return clone;
        }
    }

    // ---------------------------------------------------------------------------
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        // ---------------------------------------------------------------------------
        public GameObject(string name)
        {
            this.name = name;
        }
        // ---------------------------------------------------------------------------
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), true);
        }
        // ---------------------------------------------------------------------------
        internal Component AddComponent(Type type, bool awake)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (awake && behaviour != null)
            {
                MonoBehaviour.live.Add(behaviour);
                behaviour.Send("Awake");
            }
            return component;
        }
        // ---------------------------------------------------------------------------
        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T)
                    return (T)component;
            return null;
        }
    }

    // ---------------------------------------------------------------------------
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        // ---------------------------------------------------------------------------
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
        // ---------------------------------------------------------------------------
        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    // ---------------------------------------------------------------------------
    public class Coroutine
    {
    }

    // ---------------------------------------------------------------------------
    public class MonoBehaviour : Component
    {
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<IEnumerator> running = new List<IEnumerator>();
        // ---------------------------------------------------------------------------
        /// <summary>
        /// The host's frame: every running coroutine takes one more step.
        /// </summary>
        public static void RunFrame()
        {
            // Any yielded value waits for exactly one RunFrame here, where Unity treats objects
            // such as WaitForSeconds or another coroutine specially.
            foreach (IEnumerator routine in running.ToArray())
                if (running.Contains(routine) && !routine.MoveNext())
                    running.Remove(routine);
        }
        // ---------------------------------------------------------------------------
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The first step runs at once; each yielded value then waits one frame.
            if (routine.MoveNext())
                running.Add(routine);
            return new Coroutine();
        }
        // ---------------------------------------------------------------------------
        public void StopCoroutine(IEnumerator routine)
        {
            running.Remove(routine);
        }
        // ---------------------------------------------------------------------------
        public static void print(object message)
        {
            Debug.Log(message);
        }
        // ---------------------------------------------------------------------------
        /// <summary>
        /// Calls the message on the most derived class that declares it, whatever its access.
        /// </summary>
        internal void Send(string message)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                BindingFlags.DeclaredOnly;
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}

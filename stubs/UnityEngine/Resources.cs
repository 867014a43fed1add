// Stand-in for the Unity engine: assets loaded from every folder named Resources under
// Application.dataPath. NAME.txt is a TextAsset; NAME.prefab is a GameObject holding a component
// of each type whose full name stands on a line of the file.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    // ---------------------------------------------------------------------------
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    // ---------------------------------------------------------------------------
    public static class Resources
    {
        // ---------------------------------------------------------------------------
        public static Object Load(string path)
        {
            if (!Directory.Exists(Application.dataPath))
                return null;

            foreach (string folder in Directory.GetDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories))
            {
                string file = Path.Combine(folder, path);
                if (File.Exists(file + ".txt"))
                    return new TextAsset { text = File.ReadAllText(file + ".txt") };
                if (File.Exists(file + ".prefab"))
                    return LoadPrefab(path, File.ReadAllLines(file + ".prefab"));
            }
            return null;
        }
        // ---------------------------------------------------------------------------
        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
        // ---------------------------------------------------------------------------
        static GameObject LoadPrefab(string name, string[] typeNames)
        {
            // Each Load builds a new, unawakened GameObject, so loading a prefab twice gives two
            // objects, where Unity's Load returns the one loaded asset.
            GameObject prefab = new GameObject(name);
            foreach (string typeName in typeNames)
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type = assembly.GetType(typeName.Trim());
                    if (type != null)
                        prefab.AddComponent(type, false);
                }
            return prefab;
        }
    }
}

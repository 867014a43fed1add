/*
 * Keeps preference values in memory in a lazily created singleton with separate int, string and
 * float dictionaries, so one key can hold a value of each type at once. Save packs the three
 * dictionaries into nested SaveObjects keyed by SaveTag. Load merges such a structure back through
 * the setters, then runs Migrate. Nothing here writes to disk; the SaveValue from Save is the only
 * output.
 */
using System.Collections.Generic;

namespace TelneDor.Core
{
    public class CustomPrefs
    {
        private enum SaveTag
        {
            Int,
            String,
            Float
        }

        private static CustomPrefs instance;
        public static CustomPrefs Instance
        {
            get
            {
                if (instance == null)
                    instance = new CustomPrefs();
                return instance;
            }
        }

        private Dictionary<string, int> ints = new Dictionary<string, int>();
        private Dictionary<string, string> strings = new Dictionary<string, string>();
        private Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>
        /// These return the live dictionaries, so edits through them take effect immediately and
        /// are included in the next Save.
        /// </summary>
        public Dictionary<string, int> Ints { get { return ints; } }
        public Dictionary<string, string> Strings { get { return strings; } }
        public Dictionary<string, float> Floats { get { return floats; } }

        //-------------------------------------------------------------------

        public static bool HasKey(string key)
        {
            // True if the key exists under any type, so GetInt can still return its default for a
            // key found only among the strings.
            return Instance.ints.ContainsKey(key) || Instance.floats.ContainsKey(key) ||
                Instance.Strings.ContainsKey(key);
        }

        //-------------------------------------------------------------------

        public static void SetInt(string key, int value)
        {
            Instance.ints[key] = value;
        }

        public static int GetInt(string key, int def = 0)
        {
            // A missing key returns the default without storing it, so HasKey stays false.
            if (Instance.Ints.ContainsKey(key))
                return Instance.Ints[key];
            return def;
        }

        //-------------------------------------------------------------------

        public static void SetString(string key, string val)
        {
            Instance.strings[key] = val;
        }

        public static string GetString(string key, string def = "")
        {
            return Instance.Strings.ContainsKey(key) ? Instance.Strings[key] : def;
        }

        //-------------------------------------------------------------------

        public static void SetFloat(string key, float val)
        {
            Instance.Floats[key] = val;
        }

        public static float GetFloat(string key, float def = 0)
        {
            return Instance.Floats.ContainsKey(key) ? Instance.Floats[key] : def;
        }

        //-------------------------------------------------------------------

        public static void Load(SaveValue saveValue)
        {
            Instance.LoadImpl(saveValue);
        }

        public static SaveValue Save()
        {
            return Instance.SaveImpl();
        }

        private void Migrate()
        {
            // Copies this one int from PlayerPrefs only when Load left it absent, so a saved value
            // wins. With no PlayerPrefs entry it is stored as 0, and HasKey is true from then on.
            string key = "ShowedControlsPopup";
            if (!HasKey(key))
            {
                SetInt(key, UnityEngine.PlayerPrefs.GetInt(key, 0));
            }
        }

        private SaveValue SaveImpl()
        {
            var intSave = new SaveObject();
            foreach (var kv in Ints)
            {
                intSave[kv.Key] = kv.Value;
            }
            var stringSave = new SaveObject();
            foreach (var kv in Strings)
            {
                stringSave[kv.Key] = kv.Value;
            }
            var floatSave = new SaveObject();
            foreach (var kv in Floats)
            {
                floatSave[kv.Key] = kv.Value;
            }

            // The outer object maps each SaveTag to a nested SaveObject of key/value pairs; an
            // empty dictionary still produces its nested entry.
            SaveObject saveObject = new SaveObject();
            saveObject[SaveTag.Int] = intSave;
            saveObject[SaveTag.Float] = floatSave;
            saveObject[SaveTag.String] = stringSave;

            return saveObject;
        }

        private void LoadImpl(SaveValue saveValue)
        {
            // Anything other than a SaveObject is ignored entirely, and Migrate is then skipped.
            SaveObject saveObject = saveValue as SaveObject;
            if (saveObject == null)
                return;

            // Loaded entries overwrite matching keys, but existing keys are not cleared, so Load
            // merges into the current state. A missing section, or one that is not a SaveObject,
            // is skipped.
            if (saveObject.Has(SaveTag.Int))
            {
                var intSave = saveObject[SaveTag.Int] as SaveObject;
                if (intSave != null)
                    foreach (var kv in intSave)
                    {
                        // Relies on SaveValue's explicit conversion to int for each stored value.
                        SetInt(kv.Key, (int)kv.Value);
                    }
            }
            if (saveObject.Has(SaveTag.Float))
            {
                var floatSave = saveObject[SaveTag.Float] as SaveObject;
                if (floatSave != null)
                    foreach (var kv in floatSave)
                    {
                        SetFloat(kv.Key, (float)kv.Value);
                    }
            }
            if (saveObject.Has(SaveTag.String))
            {
                var stringSave = saveObject[SaveTag.String] as SaveObject;
                if (stringSave != null)
                    foreach (var kv in stringSave)
                    {
                        SetString(kv.Key, (string)kv.Value);
                    }
            }

            Migrate();

        }

    }
}

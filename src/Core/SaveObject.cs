/*
 * A keyed save container: the indexers read and write a string-keyed dictionary, and enum keys map
 * to their names. The binary form writes a count, then for each item that can be written its key
 * through the shared KeyStore, its type byte and its body. Reading reverses that and builds each
 * item with SaveValue.Instantiate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TelneDor.Core
{
    /// <summary>
    /// Save values by string key. An enum key stands for its name.
    /// </summary>
    public class SaveObject : SaveValue, IEnumerable<KeyValuePair<string, SaveValue>>, IBinarizable
    {
        private Dictionary<string, SaveValue> _items = new Dictionary<string, SaveValue>();

        public SaveValue this[string key]
        {
            // A missing key throws KeyNotFoundException; set adds a new item or replaces an
            // existing one.
            get { return _items[key]; }
            set { _items[key] = value; }
        }

        public SaveValue this[Enum key]
        {
            // An enum key becomes its member name, so a member Level and the string "Level" reach
            // the same item.
            get { return this[key.ToString()]; }
            set { this[key.ToString()] = value; }
        }

        public bool Has(Enum key)
        {
            return _items.ContainsKey(key.ToString());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<string, SaveValue>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public override SaveValueType GetSaveValueType()
        {
            return SaveValueType.Object;
        }

        //-------------------------------------------------------------------

        public void WriteBinary(BinaryWriter writer, KeyStore keyStore)
        {
            // Laid out like SaveArray, with each item's key before its type byte.
            writer.Write(_items.Count(kv => kv.Value is IBinarizable));
            // Items that are not IBinarizable, such as null, are skipped here and left out of the
            // count above, so the reader's loop sees exactly that many entries.
            foreach (KeyValuePair<string, SaveValue> kv in _items)
            {
                IBinarizable binarizable = kv.Value as IBinarizable;
                if (binarizable != null)
                {
                    keyStore.WriteKey(writer, kv.Key);
                    writer.Write((byte)kv.Value.GetSaveValueType());
                    binarizable.WriteBinary(writer, keyStore);
                }
            }
        }

        public void ReadBinary(BinaryReader reader, KeyStore keyStore)
        {
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string key = keyStore.ReadKey(reader);
                SaveValue item = SaveValue.Instantiate(reader.ReadByte());
                IBinarizable binarizable = item as IBinarizable;
                if (binarizable != null)
                {
                    binarizable.ReadBinary(reader, keyStore);
                    // When a key is read twice, the later item is kept.
                    _items[key] = item;
                }
            }
        }
    }
}

/*
 * Holds an ordered list of SaveValues as the array case of the save value tree and serializes it
 * to binary or JSON. WriteBinary and ReadBinary share one layout. SaveValue.Instantiate chooses
 * the concrete type from each stored type byte before the item reads its own data.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelneDor.Utilities;

namespace TelneDor.Core
{
    public class SaveArray : SaveValue, IEnumerable<SaveValue>, IBinarizable
    {
        private List<SaveValue> _items;

        public SaveValue this[int index] { get { return _items[index]; } }

        public int Count { get { return _items.Count; } }

        public SaveArray()
        {
            _items = new List<SaveValue>();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override SaveValueType GetSaveValueType()
        {
            return SaveValueType.Array;
        }

        //-------------------------------------------------------------------

        public void Add(SaveValue val)
        {
            _items.Add(val);
        }

        public void Add(SaveValue val, string comment)
        {
            _items.Add(val);
        }

        public IEnumerator<SaveValue> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        //-------------------------------------------------------------------

        public void WriteBinary(BinaryWriter writer, KeyStore keyStore)
        {
            // Binary layout is an Int32 count of the items written, then for each item a type byte
            // followed by the item's own data.
            writer.Write(_items.Count(item => item is IBinarizable));
            // The count includes only IBinarizable items, matching what the loop writes: three
            // items with one non-binarizable write a count of 2 and two entries.
            foreach (SaveValue item in _items)
            {
                IBinarizable binarizable = item as IBinarizable;
                if (binarizable != null)
                {
                    writer.Write((byte)item.GetSaveValueType());
                    binarizable.WriteBinary(writer, keyStore);
                }
            }
        }

        public void ReadBinary(BinaryReader reader, KeyStore keyStore)
        {
            // Read items are appended to any already held; reading into a fresh SaveArray
            // reproduces the written order.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int valueType = reader.ReadByte();
                // The type byte was written from GetSaveValueType, so Instantiate receives the
                // same enum value as an int.
                SaveValue item = SaveValue.Instantiate(valueType);
                IBinarizable binarizable = item as IBinarizable;
                if (binarizable != null)
                {
                    binarizable.ReadBinary(reader, keyStore);
                    _items.Add(item);
                }
            }
        }

        public string ToJsonString()
        {
            // Delegates the whole item list to JsonHelper, without the IBinarizable filtering used
            // for binary.
            return JsonHelper.ToJson(_items);
        }
    }
}

using System.Collections.Generic;
using System.IO;

namespace TelneDor.Core
{
    /// <summary>
    /// The table of object keys for one binary stream. A key's first write gives its number and its
    /// text, later ones its number alone, so a fresh KeyStore reading the stream rebuilds the table.
    /// </summary>
    public class KeyStore
    {
        private List<string> _keys = new List<string>();
        private Dictionary<string, int> _numbers = new Dictionary<string, int>();

        //-------------------------------------------------------------------

        public void WriteKey(BinaryWriter writer, string key)
        {
            int number;
            if (_numbers.TryGetValue(key, out number))
            {
                writer.Write(number);
                return;
            }
            number = _keys.Count;
            _numbers[key] = number;
            _keys.Add(key);
            writer.Write(number);
            writer.Write(key);
        }

        public string ReadKey(BinaryReader reader)
        {
            int number = reader.ReadInt32();
            // The next unused number introduces a new key, whose text follows.
            if (number == _keys.Count)
                _keys.Add(reader.ReadString());
            return _keys[number];
        }
    }
}

/*
 * A string save value; BinaryWriter writes it as UTF-8 after a 7-bit encoded length, which
 * ReadString reads back, and the KeyStore goes unused.
 */
using System.IO;

namespace TelneDor.Core
{
    public class SaveString : SaveValue, IBinarizable
    {
        public string Value { get; set; }

        public override SaveValueType GetSaveValueType()
        {
            return SaveValueType.String;
        }

        public void WriteBinary(BinaryWriter writer, KeyStore keyStore)
        {
            writer.Write(Value);
        }

        public void ReadBinary(BinaryReader reader, KeyStore keyStore)
        {
            Value = reader.ReadString();
        }
    }
}

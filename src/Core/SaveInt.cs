/*
 * An int save value whose binary body is four little-endian bytes; its container writes the type
 * byte before it, and the KeyStore goes unused.
 */
using System.IO;

namespace TelneDor.Core
{
    public class SaveInt : SaveValue, IBinarizable
    {
        public int Value { get; set; }

        public override SaveValueType GetSaveValueType()
        {
            return SaveValueType.Int;
        }

        public void WriteBinary(BinaryWriter writer, KeyStore keyStore)
        {
            writer.Write(Value);
        }

        public void ReadBinary(BinaryReader reader, KeyStore keyStore)
        {
            Value = reader.ReadInt32();
        }
    }
}

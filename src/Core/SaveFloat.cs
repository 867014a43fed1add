/*
 * A float save value whose binary body is four little-endian bytes; its container writes the type
 * byte before it, and the KeyStore goes unused.
 */
using System.IO;

namespace TelneDor.Core
{
    public class SaveFloat : SaveValue, IBinarizable
    {
        public float Value { get; set; }

        public override SaveValueType GetSaveValueType()
        {
            return SaveValueType.Float;
        }

        public void WriteBinary(BinaryWriter writer, KeyStore keyStore)
        {
            writer.Write(Value);
        }

        public void ReadBinary(BinaryReader reader, KeyStore keyStore)
        {
            Value = reader.ReadSingle();
        }
    }
}

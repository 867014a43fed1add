/*
 * A pair of binary write and read methods; one KeyStore per stream numbers the object keys.
 */
using System.IO;

namespace TelneDor.Core
{
    public interface IBinarizable
    {
        void WriteBinary(BinaryWriter writer, KeyStore keyStore);
        void ReadBinary(BinaryReader reader, KeyStore keyStore);
    }
}

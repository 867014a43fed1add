/*
 * Turns a sequence of save values into a JSON array string. WriteValue switches on each value's
 * type, recurses through objects and arrays, and writes numbers and strings through
 * Utf8JsonWriter.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using TelneDor.Core;

namespace TelneDor.Utilities
{
    /// <summary>
    /// Writes save values as JSON: objects as JSON objects, arrays nested, numbers in invariant
    /// form and strings escaped.
    /// </summary>
    public static class JsonHelper
    {
        public static string ToJson(IEnumerable<SaveValue> values)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
                {
                    WriteArray(writer, values);
                }
                // The inner using disposes the writer first, which flushes its buffered output
                // into the stream before ToArray reads it; reading earlier could miss bytes.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        //-------------------------------------------------------------------

        private static void WriteArray(Utf8JsonWriter writer, IEnumerable<SaveValue> values)
        {
            writer.WriteStartArray();
            foreach (SaveValue value in values)
            {
                WriteValue(writer, value);
            }
            writer.WriteEndArray();
        }

        private static void WriteValue(Utf8JsonWriter writer, SaveValue value)
        {
            switch (value.GetSaveValueType())
            {
                case SaveValueType.Object:
                    writer.WriteStartObject();
                    foreach (KeyValuePair<string, SaveValue> kv in (SaveObject)value)
                    {
                        // Properties come out in the dictionary's enumeration order.
                        writer.WritePropertyName(kv.Key);
                        WriteValue(writer, kv.Value);
                    }
                    writer.WriteEndObject();
                    break;
                case SaveValueType.Array:
                    WriteArray(writer, (SaveArray)value);
                    break;
                case SaveValueType.Int:
                    writer.WriteNumberValue((int)value);
                    break;
                case SaveValueType.Float:
                    // Floats come out in short round-trip form, so 0.25f gives 0.25.
                    writer.WriteNumberValue((float)value);
                    break;
                case SaveValueType.String:
                    writer.WriteStringValue((string)value);
                    break;
            }
        }
    }
}

namespace TelneDor.Core
{
    /// <summary>
    /// Written as one byte before each value in the binary form.
    /// </summary>
    public enum SaveValueType : byte
    {
        Object,
        Array,
        Int,
        Float,
        String
    }
}

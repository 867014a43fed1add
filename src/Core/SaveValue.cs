namespace TelneDor.Core
{
    /// <summary>
    /// A value in the save data. Ints, floats and strings convert to and from it.
    /// </summary>
    public abstract class SaveValue
    {
        public abstract SaveValueType GetSaveValueType();

        //-------------------------------------------------------------------

        /// <summary>
        /// An empty value of the given SaveValueType, for ReadBinary to fill. Null for an unknown
        /// type.
        /// </summary>
        public static SaveValue Instantiate(int type)
        {
            switch ((SaveValueType)type)
            {
                case SaveValueType.Object: return new SaveObject();
                case SaveValueType.Array: return new SaveArray();
                case SaveValueType.Int: return new SaveInt();
                case SaveValueType.Float: return new SaveFloat();
                case SaveValueType.String: return new SaveString();
            }
            return null;
        }

        //-------------------------------------------------------------------

        public static implicit operator SaveValue(int value)
        {
            return new SaveInt { Value = value };
        }

        public static implicit operator SaveValue(float value)
        {
            return new SaveFloat { Value = value };
        }

        public static implicit operator SaveValue(string value)
        {
            return new SaveString { Value = value };
        }

        public static explicit operator int(SaveValue value)
        {
            return ((SaveInt)value).Value;
        }

        public static explicit operator float(SaveValue value)
        {
            return ((SaveFloat)value).Value;
        }

        public static explicit operator string(SaveValue value)
        {
            return ((SaveString)value).Value;
        }
    }
}

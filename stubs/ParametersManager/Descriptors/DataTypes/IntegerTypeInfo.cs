// Stand-in for the missing framework's parameter model: IntegerTypeInfo, bounds and size of the integer types used by generic descriptors.
using System;
using System.Globalization;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// Bounds, size and plain type descriptor of an integer .NET type (byte, short, ushort, int, uint, long).
    /// </summary>
    public static class IntegerTypeInfo
    {
        public static void Describe(Type type, out long minimum, out long maximum, out int size)
        {
            if (type == typeof(ushort)) { minimum = ushort.MinValue; maximum = ushort.MaxValue; size = 2; }
            else if (type == typeof(short)) { minimum = short.MinValue; maximum = short.MaxValue; size = 2; }
            else if (type == typeof(uint)) { minimum = uint.MinValue; maximum = uint.MaxValue; size = 4; }
            else if (type == typeof(int)) { minimum = int.MinValue; maximum = int.MaxValue; size = 4; }
            else if (type == typeof(byte)) { minimum = byte.MinValue; maximum = byte.MaxValue; size = 1; }
            else if (type == typeof(sbyte)) { minimum = sbyte.MinValue; maximum = sbyte.MaxValue; size = 1; }
            else { minimum = long.MinValue; maximum = long.MaxValue; size = 8; }
        }

        public static object FromLong(Type type, long value)
        {
            return Convert.ChangeType(unchecked(type == typeof(ushort) ? (object)(ushort)value
                : type == typeof(short) ? (object)(short)value
                : type == typeof(uint) ? (object)(uint)value
                : type == typeof(int) ? (object)(int)value
                : type == typeof(byte) ? (object)(byte)value
                : type == typeof(sbyte) ? (object)(sbyte)value
                : (object)value), type, CultureInfo.InvariantCulture);
        }

        public static DataType PlainType(Type type)
        {
            if (type == typeof(ushort)) return new UInt16Type();
            if (type == typeof(short)) return new Int16Type();
            if (type == typeof(uint)) return new UInt32Type();
            if (type == typeof(int)) return new Int32Type();
            if (type == typeof(byte)) return new ByteType();
            return new Int32Type("Int64");
        }
    }
}

// Stand-in for the missing framework's parameter model: BinaryAttribute, an attribute holding raw bytes.
using System;
using System.Globalization;
using System.Text;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Holds raw bytes; its text form is hexadecimal.
    /// </summary>
    public class BinaryAttribute : Attribute
    {
        public BinaryAttribute(string id, IElement parent)
            : base(id, parent, new byte[0])
        {
        }

        protected override bool TryConvert(object input, out object converted)
        {
            converted = new byte[0];
            if (input == null)
            {
                return true;
            }
            if (input is byte[])
            {
                converted = ((byte[])input).Clone();
                return true;
            }
            string text = Convert.ToString(input, CultureInfo.InvariantCulture).Replace(" ", string.Empty).Replace("-", string.Empty);
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(2);
            }
            if (text.Length % 2 != 0)
            {
                return false;
            }
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(text.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return false;
                }
            }
            converted = bytes;
            return true;
        }

        protected override string Format(object nativeValue)
        {
            byte[] bytes = nativeValue as byte[] ?? new byte[0];
            StringBuilder builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                builder.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return builder.ToString();
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return (byte[])((byte[])nativeValue ?? new byte[0]).Clone();
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new BinaryType();
        }
    }
}

// Stand-in for the missing framework's parameter model: DoubleAttribute, an attribute holding a real number.
using System;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class DoubleAttribute : Attribute
    {
        public DoubleAttribute(string id, IElement parent)
            : this(id, parent, 0.0)
        {
        }

        public DoubleAttribute(string id, IElement parent, double initialValue)
            : base(id, parent, initialValue)
        {
        }

        protected override bool TryConvert(object input, out object converted)
        {
            converted = 0.0;
            if (input == null)
            {
                return false;
            }
            if (input is string)
            {
                double number;
                string text = ((string)input).Trim();
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                    || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    converted = number;
                    return true;
                }
                return false;
            }
            try
            {
                converted = Convert.ToDouble(input, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override string Format(object nativeValue)
        {
            return Convert.ToDouble(nativeValue ?? 0.0, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            byte[] bytes = BitConverter.GetBytes(Convert.ToDouble(nativeValue ?? 0.0, CultureInfo.InvariantCulture));
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new DoubleType();
        }
    }
}

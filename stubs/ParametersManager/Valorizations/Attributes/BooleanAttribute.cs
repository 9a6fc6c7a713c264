// Stand-in for the missing framework's parameter model: BooleanAttribute, an attribute holding a flag.
using System;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class BooleanAttribute : Attribute
    {
        public BooleanAttribute(string id, IElement parent)
            : this(id, parent, false)
        {
        }

        public BooleanAttribute(string id, IElement parent, bool initialValue)
            : base(id, parent, initialValue)
        {
        }

        /// <summary>Path of the parameter the flag stands for ("...|PRM#id"), from the model's link.</summary>
        public string LinkedParameterPath { get; set; }

        protected override bool TryConvert(object input, out object converted)
        {
            converted = false;
            if (input == null)
            {
                return false;
            }
            if (input is bool)
            {
                converted = input;
                return true;
            }
            string text = Convert.ToString(input, CultureInfo.InvariantCulture).Trim();
            bool booleanValue;
            if (bool.TryParse(text, out booleanValue))
            {
                converted = booleanValue;
                return true;
            }
            long number;
            if (TryToInteger(input, out number))
            {
                converted = number != 0;
                return true;
            }
            if (string.Equals(text, "Yes", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "On", StringComparison.OrdinalIgnoreCase))
            {
                converted = true;
                return true;
            }
            if (string.Equals(text, "No", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "Off", StringComparison.OrdinalIgnoreCase) || text.Length == 0)
            {
                converted = false;
                return true;
            }
            return false;
        }

        protected override string Format(object nativeValue)
        {
            return (nativeValue is bool && (bool)nativeValue) ? "True" : "False";
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return new byte[] { (byte)((nativeValue is bool && (bool)nativeValue) ? 1 : 0) };
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new BooleanType();
        }
    }
}

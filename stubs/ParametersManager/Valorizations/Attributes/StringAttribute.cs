// Stand-in for the missing framework's parameter model: StringAttribute, an attribute holding a text.
using System;
using System.Globalization;
using System.Text;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class StringAttribute : Attribute
    {
        public StringAttribute(string id, IElement parent)
            : this(id, parent, string.Empty)
        {
        }

        public StringAttribute(string id, IElement parent, string initialValue)
            : base(id, parent, initialValue ?? string.Empty)
        {
        }

        /// <summary>The value as text.</summary>
        public new string Value
        {
            get { return this.AsString(); }
        }

        protected override bool TryConvert(object input, out object converted)
        {
            if (input == null)
            {
                converted = string.Empty;
            }
            else if (input is byte[])
            {
                converted = Encoding.UTF8.GetString((byte[])input).TrimEnd('\0');
            }
            else
            {
                converted = Convert.ToString(input, CultureInfo.InvariantCulture);
            }
            return true;
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return Encoding.UTF8.GetBytes((string)nativeValue ?? string.Empty);
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new StringType();
        }
    }
}

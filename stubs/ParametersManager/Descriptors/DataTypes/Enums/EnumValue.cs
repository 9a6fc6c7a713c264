// Stand-in for the missing framework's parameter model: EnumValue, the numeric value behind an enumeration code.
using System.Globalization;

namespace ParametersManager.Descriptors.DataTypes.Enums
{
    /// <summary>Numeric value of an enumeration entry as returned by GetValueByCode.</summary>
    public class EnumValue
    {
        private readonly object value;

        public EnumValue(object value)
        {
            this.value = value;
        }

        public object AsObject()
        {
            return this.value;
        }

        public string AsString()
        {
            return System.Convert.ToString(this.value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return this.AsString();
        }
    }
}

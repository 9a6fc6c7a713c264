// Stand-in for the missing framework's parameter model: EnumItem, one value of an enumerated type.
namespace ParametersManager.Descriptors.DataTypes.Enums
{
    /// <summary>One entry of an enumeration: code (id), numeric value and displayed label.</summary>
    public class EnumItem
    {
        public EnumItem(string code, long value, string label)
        {
            this.Code = code;
            this.NumericValue = value;
            this.Label = string.IsNullOrEmpty(label) ? code : label;
        }

        public string Code { get; private set; }

        public long NumericValue { get; private set; }

        public string Label { get; set; }

        public override string ToString()
        {
            return this.Code;
        }
    }
}

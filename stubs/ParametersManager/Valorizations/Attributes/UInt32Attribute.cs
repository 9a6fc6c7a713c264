// Stand-in for the missing framework's parameter model: UInt32Attribute, an attribute holding a uint.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class UInt32Attribute : IntegerAttribute
    {
        public UInt32Attribute(string id, IElement parent)
            : this(id, parent, (uint)0)
        {
        }

        public UInt32Attribute(string id, IElement parent, uint initialValue)
            : base(id, parent, initialValue, uint.MinValue, uint.MaxValue, 4)
        {
        }

        public uint TypedValue
        {
            get { return (uint)this.RawValue; }
        }

        /// <summary>The value as its native type.</summary>
        public new uint Value
        {
            get { return this.TypedValue; }
        }

        protected override object FromLong(long value)
        {
            return unchecked((uint)value);
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new UInt32Type();
        }
    }
}

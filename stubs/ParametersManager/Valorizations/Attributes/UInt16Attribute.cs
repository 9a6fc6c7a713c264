// Stand-in for the missing framework's parameter model: UInt16Attribute, an attribute holding a ushort.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class UInt16Attribute : IntegerAttribute
    {
        public UInt16Attribute(string id, IElement parent)
            : this(id, parent, (ushort)0)
        {
        }

        public UInt16Attribute(string id, IElement parent, ushort initialValue)
            : base(id, parent, initialValue, ushort.MinValue, ushort.MaxValue, 2)
        {
        }

        public ushort TypedValue
        {
            get { return (ushort)this.RawValue; }
        }

        /// <summary>The value as its native type.</summary>
        public new ushort Value
        {
            get { return this.TypedValue; }
        }

        protected override object FromLong(long value)
        {
            return unchecked((ushort)value);
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new UInt16Type();
        }
    }
}

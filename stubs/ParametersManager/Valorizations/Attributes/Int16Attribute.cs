// Stand-in for the missing framework's parameter model: Int16Attribute, an attribute holding a short.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class Int16Attribute : IntegerAttribute
    {
        public Int16Attribute(string id, IElement parent)
            : this(id, parent, (short)0)
        {
        }

        public Int16Attribute(string id, IElement parent, short initialValue)
            : base(id, parent, initialValue, short.MinValue, short.MaxValue, 2)
        {
        }

        public short TypedValue
        {
            get { return (short)this.RawValue; }
        }

        protected override object FromLong(long value)
        {
            return unchecked((short)value);
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new Int16Type();
        }
    }
}

// Stand-in for the missing framework's parameter model: ByteAttribute, an attribute holding a byte.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class ByteAttribute : IntegerAttribute
    {
        public ByteAttribute(string id, IElement parent)
            : this(id, parent, (byte)0)
        {
        }

        public ByteAttribute(string id, IElement parent, byte initialValue)
            : base(id, parent, initialValue, byte.MinValue, byte.MaxValue, 1)
        {
        }

        public byte TypedValue
        {
            get { return (byte)this.RawValue; }
        }

        protected override object FromLong(long value)
        {
            return unchecked((byte)value);
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new ByteType();
        }
    }
}

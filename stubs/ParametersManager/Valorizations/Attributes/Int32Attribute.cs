// Stand-in for the missing framework's parameter model: Int32Attribute, an attribute holding a int.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class Int32Attribute : IntegerAttribute
    {
        public Int32Attribute(string id, IElement parent)
            : this(id, parent, 0)
        {
        }

        public Int32Attribute(string id, IElement parent, int initialValue)
            : base(id, parent, initialValue, int.MinValue, int.MaxValue, 4)
        {
        }

        public int TypedValue
        {
            get { return (int)this.RawValue; }
        }

        protected override object FromLong(long value)
        {
            return unchecked((int)value);
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new Int32Type();
        }
    }
}

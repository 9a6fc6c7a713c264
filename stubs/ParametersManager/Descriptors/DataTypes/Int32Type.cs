// Stand-in for the missing framework's parameter model: Int32Type, the type descriptor of Int32 values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class Int32Type : DataType
    {
        public Int32Type()
            : base("Int32")
        {
        }

        public Int32Type(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(int); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new Int32Attribute(attributeId, parent);
        }
    }
}

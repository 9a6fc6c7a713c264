// Stand-in for the missing framework's parameter model: ByteType, the type descriptor of UInt8 values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class ByteType : DataType
    {
        public ByteType()
            : base("UInt8")
        {
        }

        public ByteType(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(byte); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new ByteAttribute(attributeId, parent);
        }
    }
}

// Stand-in for the missing framework's parameter model: BinaryType, the type descriptor of Binary values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class BinaryType : DataType
    {
        public BinaryType()
            : base("Binary")
        {
        }

        public BinaryType(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(byte[]); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new BinaryAttribute(attributeId, parent);
        }
    }
}

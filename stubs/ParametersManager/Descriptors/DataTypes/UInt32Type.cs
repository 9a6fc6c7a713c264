// Stand-in for the missing framework's parameter model: UInt32Type, the type descriptor of UInt32 values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class UInt32Type : DataType
    {
        public UInt32Type()
            : base("UInt32")
        {
        }

        public UInt32Type(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(uint); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new UInt32Attribute(attributeId, parent);
        }
    }
}

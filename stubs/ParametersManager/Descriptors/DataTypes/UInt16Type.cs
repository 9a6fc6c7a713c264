// Stand-in for the missing framework's parameter model: UInt16Type, the type descriptor of UInt16 values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class UInt16Type : DataType
    {
        public UInt16Type()
            : base("UInt16")
        {
        }

        public UInt16Type(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(ushort); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new UInt16Attribute(attributeId, parent);
        }
    }
}

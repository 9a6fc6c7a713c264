// Stand-in for the missing framework's parameter model: Int16Type, the type descriptor of Int16 values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class Int16Type : DataType
    {
        public Int16Type()
            : base("Int16")
        {
        }

        public Int16Type(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(short); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new Int16Attribute(attributeId, parent);
        }
    }
}

// Stand-in for the missing framework's parameter model: BooleanType, the type descriptor of Boolean values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class BooleanType : DataType
    {
        public BooleanType()
            : base("Boolean")
        {
        }

        public BooleanType(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(bool); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new BooleanAttribute(attributeId, parent);
        }
    }
}

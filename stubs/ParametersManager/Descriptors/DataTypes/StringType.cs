// Stand-in for the missing framework's parameter model: StringType, the type descriptor of String values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class StringType : DataType
    {
        public StringType()
            : base("String")
        {
        }

        public StringType(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(string); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new StringAttribute(attributeId, parent);
        }
    }
}

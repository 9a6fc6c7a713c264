// Stand-in for the missing framework's parameter model: DoubleType, the type descriptor of Double values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class DoubleType : DataType
    {
        public DoubleType()
            : base("Double")
        {
        }

        public DoubleType(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(double); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new DoubleAttribute(attributeId, parent);
        }
    }
}

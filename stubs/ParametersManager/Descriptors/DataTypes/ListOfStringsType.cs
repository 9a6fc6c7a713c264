// Stand-in for the missing framework's parameter model: ListOfStringsType, the type descriptor of ListOfStrings values.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public class ListOfStringsType : DataType
    {
        public ListOfStringsType()
            : base("ListOfStrings")
        {
        }

        public ListOfStringsType(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(System.Collections.Generic.List<string>); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            return new ListOfStringsAttribute(attributeId, parent);
        }
    }
}

// Stand-in for the missing framework's parameter model: IDataType, the type descriptor of an attribute.
using System;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    public interface IDataType
    {
        /// <summary>Type identifier (UInt16, Int16, UInt32, Int32, String, Boolean, ... or the TYP# id of an enum).</summary>
        string Id { get; }

        /// <summary>Allowed values as text ("min..max;!excluded"), empty when unrestricted.</summary>
        string GetRange();

        /// <summary>.NET type of the values.</summary>
        Type NativeType { get; }

        /// <summary>Creates a detached attribute of this type.</summary>
        IAttribute InstantiateAttribute(string id, bool isProperty, string initialValue);
    }
}

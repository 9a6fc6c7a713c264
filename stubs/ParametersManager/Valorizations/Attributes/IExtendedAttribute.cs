// Stand-in for the missing framework's parameter model: IExtendedAttribute, an attribute with properties.
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Attribute that carries properties (ReadOnly, SupportedValues, ModifiedFS, ModifiedCV, ...).
    /// </summary>
    public interface IExtendedAttribute : IAttribute
    {
        IAttributesDictionary GetProperties();

        bool HasProperty(string propertyId);

        IAttribute AddProperty(IAttribute property);
    }
}

// Stand-in for the missing framework's parameter model: IParameter, a parameter of a configuration.
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations.Parameters
{
    public interface IParameter : IElement
    {
        event AttributeChangedEventHandler AttributeChanged;

        IExtendedAttribute GetAttribute(string attributeId);

        Dictionary<string, IExtendedAttribute> GetAttributes();

        bool HasAttribute(string attributeId);

        /// <summary>True (default) when the parameter's values are saved with the data set.</summary>
        bool Persisted { get; set; }

        /// <summary>Text value of an attribute (model attribute or custom attribute), null when unknown.</summary>
        string GetAttributeValue(string attributeId);

        bool SetAttributeValue(string attributeId, string attributeValue);

        bool SetAttributeValue(string attributeId, string attributeValue, bool persistedValueChanged);
    }
}

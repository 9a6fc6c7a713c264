// Stand-in for the missing framework's parameter model: IConfiguration, a set of parameters (and sub-configurations) of a model.
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Configurations
{
    public interface IConfiguration : IElement, ParametersManager.Valorizations.Objects.IConfigurationObject
    {
        IParameter GetParameter(string parameterId);

        IList<IParameter> GetParameters();

        IExtendedAttribute GetAttribute(string attributeId);

        Dictionary<string, IExtendedAttribute> GetAttributes();

        IConfiguration GetSubConfiguration(string configurationId);

        IList<IConfiguration> GetSubConfigurations();
    }
}

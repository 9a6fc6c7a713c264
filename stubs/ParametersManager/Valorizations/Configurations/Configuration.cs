// Stand-in for the missing framework's parameter model: Configuration, a configuration (CFG#) of a model.
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Configurations
{
    /// <summary>
    /// Configuration: ordered parameters, attributes that sit directly under it, and sub-configurations.
    /// </summary>
    public class Configuration : Element, IConfiguration
    {
        private readonly ElementList<IParameter> parameters = new ElementList<IParameter>();
        private readonly AttributeList attributes = new AttributeList();
        private readonly ElementList<IConfiguration> subConfigurations = new ElementList<IConfiguration>();

        public Configuration(string id, IElement parent)
            : base(id, parent)
        {
        }

        public override string PathPrefix
        {
            get { return "CFG#"; }
        }

        public IParameter AddParameter(IParameter parameter)
        {
            Element element = parameter as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            return this.parameters.Add(parameter.Id, parameter);
        }

        public IAttribute AddAttribute(IAttribute attribute)
        {
            Element element = attribute as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            return this.attributes.Add(attribute.Id, attribute);
        }

        public IConfiguration AddSubConfiguration(IConfiguration configuration)
        {
            Element element = configuration as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            return this.subConfigurations.Add(configuration.Id, configuration);
        }

        public IParameter GetParameter(string parameterId)
        {
            return this.parameters.Get(parameterId);
        }

        public IList<IParameter> GetParameters()
        {
            return this.parameters.ToList();
        }

        public IExtendedAttribute GetAttribute(string attributeId)
        {
            return this.attributes.Get(attributeId) as IExtendedAttribute;
        }

        /// <summary>The attributes keyed by id, in the order they were added.</summary>
        public Dictionary<string, IExtendedAttribute> GetAttributes()
        {
            return this.attributes.ById();
        }

        public IConfiguration GetSubConfiguration(string configurationId)
        {
            return this.subConfigurations.Get(configurationId);
        }

        public IList<IConfiguration> GetSubConfigurations()
        {
            return this.subConfigurations.ToList();
        }
    }
}

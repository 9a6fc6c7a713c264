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
        private readonly List<IParameter> parameters = new List<IParameter>();
        private readonly Dictionary<string, IParameter> parametersById = new Dictionary<string, IParameter>(StringComparer.Ordinal);
        private readonly List<IAttribute> attributes = new List<IAttribute>();
        private readonly Dictionary<string, IAttribute> attributesById = new Dictionary<string, IAttribute>(StringComparer.Ordinal);
        private readonly List<IConfiguration> subConfigurations = new List<IConfiguration>();
        private readonly Dictionary<string, IConfiguration> subConfigurationsById = new Dictionary<string, IConfiguration>(StringComparer.Ordinal);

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
            lock (this.parameters)
            {
                IParameter existing;
                if (this.parametersById.TryGetValue(parameter.Id, out existing))
                {
                    this.parameters.Remove(existing);
                }
                this.parameters.Add(parameter);
                this.parametersById[parameter.Id] = parameter;
            }
            return parameter;
        }

        public IAttribute AddAttribute(IAttribute attribute)
        {
            Element element = attribute as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            lock (this.attributes)
            {
                IAttribute existing;
                if (this.attributesById.TryGetValue(attribute.Id, out existing))
                {
                    this.attributes.Remove(existing);
                }
                this.attributes.Add(attribute);
                this.attributesById[attribute.Id] = attribute;
            }
            return attribute;
        }

        public IConfiguration AddSubConfiguration(IConfiguration configuration)
        {
            Element element = configuration as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            lock (this.subConfigurations)
            {
                IConfiguration existing;
                if (this.subConfigurationsById.TryGetValue(configuration.Id, out existing))
                {
                    this.subConfigurations.Remove(existing);
                }
                this.subConfigurations.Add(configuration);
                this.subConfigurationsById[configuration.Id] = configuration;
            }
            return configuration;
        }

        public IParameter GetParameter(string parameterId)
        {
            if (parameterId == null)
            {
                return null;
            }
            lock (this.parameters)
            {
                IParameter parameter;
                return this.parametersById.TryGetValue(parameterId, out parameter) ? parameter : null;
            }
        }

        public IList<IParameter> GetParameters()
        {
            lock (this.parameters)
            {
                return new List<IParameter>(this.parameters);
            }
        }

        public IExtendedAttribute GetAttribute(string attributeId)
        {
            if (attributeId == null)
            {
                return null;
            }
            lock (this.attributes)
            {
                IAttribute attribute;
                return this.attributesById.TryGetValue(attributeId, out attribute) ? attribute as IExtendedAttribute : null;
            }
        }

        /// <summary>The attributes keyed by id, in the order they were added.</summary>
        public Dictionary<string, IExtendedAttribute> GetAttributes()
        {
            lock (this.attributes)
            {
                Dictionary<string, IExtendedAttribute> result = new Dictionary<string, IExtendedAttribute>(this.attributes.Count);
                foreach (IAttribute attribute in this.attributes)
                {
                    IExtendedAttribute extended = attribute as IExtendedAttribute;
                    if (extended != null && extended.Id != null)
                    {
                        result[extended.Id] = extended;
                    }
                }
                return result;
            }
        }

        public IConfiguration GetSubConfiguration(string configurationId)
        {
            if (configurationId == null)
            {
                return null;
            }
            lock (this.subConfigurations)
            {
                IConfiguration configuration;
                return this.subConfigurationsById.TryGetValue(configurationId, out configuration) ? configuration : null;
            }
        }

        public IList<IConfiguration> GetSubConfigurations()
        {
            lock (this.subConfigurations)
            {
                return new List<IConfiguration>(this.subConfigurations);
            }
        }
    }
}

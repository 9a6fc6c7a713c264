// Stand-in for the missing framework's parameter model: CustomParameter, base of parameter classes with custom attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Valorizations.Parameters
{
    /// <summary>
    /// Parameter built from a descriptor whose subclasses add custom attributes as C# properties.
    /// GetAttributeValue/SetAttributeValue reach the model attributes first, then public string/bool
    /// properties of the subclass with that name. Changes of model attributes are tracked against
    /// the value they had at the last ApplyAttributeChanges.
    /// </summary>
    public class CustomParameter : Parameter, ICustomParameter
    {
        private readonly IServicesManager servicesManager;
        private readonly Dictionary<string, string> baseline = new Dictionary<string, string>();

        public CustomParameter(IParameterDescriptor parameterDescriptor, IServicesManager servicesManager)
            : base(parameterDescriptor)
        {
            this.servicesManager = servicesManager;
            foreach (IAttribute attribute in this.GetAttributes().Values)
            {
                this.baseline[attribute.Id] = attribute.AsString();
            }
            foreach (KeyValuePair<string, string> custom in parameterDescriptor.CustomValues)
            {
                this.SetCustomProperty(custom.Key, custom.Value);
            }
        }

        protected IServicesManager ServicesManager
        {
            get { return this.servicesManager; }
        }

        public bool IsModifiedFromDefault { get; set; }

        public override bool HasAttribute(string attributeId)
        {
            return base.HasAttribute(attributeId) || this.FindCustomProperty(attributeId) != null;
        }

        public override string GetAttributeValue(string attributeId)
        {
            if (base.HasAttribute(attributeId))
            {
                return base.GetAttributeValue(attributeId);
            }
            PropertyInfo property = this.FindCustomProperty(attributeId);
            if (property != null && property.CanRead)
            {
                object value = property.GetValue(this, null);
                return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return null;
        }

        public override bool SetAttributeValue(string attributeId, string attributeValue, bool persistedValueChanged)
        {
            if (base.HasAttribute(attributeId))
            {
                bool result = base.SetAttributeValue(attributeId, attributeValue, persistedValueChanged);
                if (result && persistedValueChanged)
                {
                    this.baseline[attributeId] = this.GetAttribute(attributeId).AsString();
                }
                return result;
            }
            return this.SetCustomProperty(attributeId, attributeValue);
        }

        private PropertyInfo FindCustomProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            PropertyInfo property = this.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || property.GetIndexParameters().Length != 0 || property.DeclaringType == typeof(CustomParameter)
                || property.DeclaringType == typeof(Parameter) || property.DeclaringType == typeof(Element))
            {
                return null;
            }
            return property;
        }

        private bool SetCustomProperty(string name, string text)
        {
            PropertyInfo property = this.FindCustomProperty(name);
            if (property == null || !property.CanWrite)
            {
                return false;
            }
            try
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = type == typeof(string) ? text : (text == null ? null : Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
                property.SetValue(this, value, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual bool IsAttributeModified(string attributeId)
        {
            IAttribute attribute = this.GetAttribute(attributeId);
            string old;
            return attribute != null && this.baseline.TryGetValue(attributeId, out old) && old != attribute.AsString();
        }

        public virtual void ApplyAttributeChanges()
        {
            foreach (IAttribute attribute in this.GetAttributes().Values)
            {
                this.baseline[attribute.Id] = attribute.AsString();
            }
        }

        public virtual void ApplyAttributeChanges(string attributeId, string newValue)
        {
            if (attributeId != null)
            {
                this.baseline[attributeId] = newValue;
            }
        }

        public virtual void CancelAttributeChanges()
        {
            foreach (IAttribute attribute in this.GetAttributes().Values)
            {
                this.CancelAttributeChanges(attribute.Id);
            }
        }

        public virtual void CancelAttributeChanges(string attributeName)
        {
            IAttribute attribute = this.GetAttribute(attributeName);
            string old;
            if (attribute != null && this.baseline.TryGetValue(attributeName, out old))
            {
                attribute.ChangeFromString(this, old, true);
            }
        }

        public virtual bool HasModifiedAttributes()
        {
            foreach (IAttribute attribute in this.GetAttributes().Values)
            {
                if (this.IsAttributeModified(attribute.Id))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

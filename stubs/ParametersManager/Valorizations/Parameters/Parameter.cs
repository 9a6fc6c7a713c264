// Stand-in for the missing framework's parameter model: Parameter, a parameter holding attributes.
using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Valorizations.Parameters
{
    /// <summary>
    /// Parameter (PRM#) of a configuration: an ordered set of attributes. Raises AttributeChanged
    /// (with the attribute id) when one of its attributes changes.
    /// </summary>
    public class Parameter : AttributeSet, IParameter
    {
        private readonly AttributeList attributes = new AttributeList();
        private readonly IParameterDescriptor descriptor;

        public event AttributeChangedEventHandler AttributeChanged;

        public Parameter(string id, IElement parent)
            : base(id, parent)
        {
        }

        public Parameter(IParameterDescriptor descriptor)
            : base(descriptor.Id, null)
        {
            this.descriptor = descriptor;
            foreach (AttributeDescriptor attributeDescriptor in descriptor.Attributes)
            {
                this.AddAttribute(attributeDescriptor.Instantiate(this));
            }
        }

        public override string PathPrefix
        {
            get { return "PRM#"; }
        }

        public bool Persisted { get; set; } = true;

        public IParameterDescriptor Descriptor
        {
            get { return this.descriptor; }
        }

        public IAttribute AddAttribute(IAttribute attribute)
        {
            Attribute concrete = attribute as Attribute;
            if (concrete != null)
            {
                concrete.SetParent(this);
            }
            return this.attributes.Add(attribute.Id, attribute);
        }

        public override IExtendedAttribute GetAttribute(string attributeId)
        {
            return this.attributes.Get(attributeId) as IExtendedAttribute;
        }

        /// <summary>The attributes keyed by id, in the order they were added.</summary>
        public Dictionary<string, IExtendedAttribute> GetAttributes()
        {
            return this.attributes.ById();
        }

        public virtual bool HasAttribute(string attributeId)
        {
            return this.GetAttribute(attributeId) != null;
        }

        public virtual string GetAttributeValue(string attributeId)
        {
            IAttribute attribute = this.GetAttribute(attributeId);
            return attribute != null ? attribute.AsString() : null;
        }

        public virtual bool SetAttributeValue(string attributeId, string attributeValue)
        {
            return this.SetAttributeValue(attributeId, attributeValue, true);
        }

        /// <summary>
        /// Sets a model attribute from its text; persistedValueChanged also makes it the persisted value.
        /// </summary>
        public virtual bool SetAttributeValue(string attributeId, string attributeValue, bool persistedValueChanged)
        {
            IAttribute attribute = this.GetAttribute(attributeId);
            if (attribute == null)
            {
                return false;
            }
            bool result = attribute.ChangeFromString(this, attributeValue, true);
            if (result && persistedValueChanged)
            {
                attribute.ApplyChanges();
            }
            return result;
        }

        /// <summary>Called by the attributes of this parameter after their value changed.</summary>
        internal void OnAttributeValueChanged(object source, IAttribute attribute)
        {
            this.NotifyAttributeChanged(attribute.Id);
        }

        protected virtual void NotifyAttributeChanged(string attributeId)
        {
            AttributeChangedEventHandler handler = this.AttributeChanged;
            if (handler != null)
            {
                handler(this, new AttributeChangedEventArgs(attributeId));
            }
        }
    }
}

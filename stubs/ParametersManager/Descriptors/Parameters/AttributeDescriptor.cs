// Stand-in for the missing framework's parameter model: AttributeDescriptor, what an attribute is built from.
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Descriptors.Parameters
{
    /// <summary>Id, type, initial value, range and properties of an attribute.</summary>
    public class AttributeDescriptor
    {
        private readonly List<AttributeDescriptor> properties = new List<AttributeDescriptor>();

        public AttributeDescriptor(string id, DataType dataType, string initialValue)
        {
            this.Id = id;
            this.DataType = dataType;
            this.InitialValue = initialValue;
        }

        public string Id { get; private set; }

        public DataType DataType { get; private set; }

        public string InitialValue { get; set; }

        public string Range { get; set; }

        public string Link { get; set; }

        public IList<AttributeDescriptor> Properties
        {
            get { return this.properties; }
        }

        /// <summary>Builds the attribute (and its properties) under the given parent.</summary>
        public Attribute Instantiate(IElement parent)
        {
            Attribute attribute = this.DataType.CreateAttribute(this.Id, parent);
            attribute.DataType = this.DataType;
            string range = !string.IsNullOrEmpty(this.Range) ? this.Range : this.DataType.GetRange();
            if (!string.IsNullOrEmpty(range) && (!string.IsNullOrEmpty(this.Range) || !(this.DataType is ParametersManager.Descriptors.DataTypes.Enums.AbstractEnumType)
                && !(this.DataType is ParametersManager.Descriptors.DataTypes.Mixed.AbstractMixedType)))
            {
                attribute.UpdateRange(range);
            }
            if (attribute is BooleanAttribute)
            {
                ((BooleanAttribute)attribute).LinkedParameterPath = this.Link;
            }
            if (this.InitialValue != null)
            {
                attribute.InitializeValue(this.InitialValue);
            }
            foreach (AttributeDescriptor propertyDescriptor in this.properties)
            {
                Attribute property = propertyDescriptor.Instantiate(attribute);
                attribute.AddProperty(property);
            }
            return attribute;
        }
    }
}

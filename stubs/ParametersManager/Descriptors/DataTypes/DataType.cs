// Stand-in for the missing framework's parameter model: DataType, base of the type descriptors.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// Base of the type descriptors: id, range, and the factory of attributes of the type.
    /// </summary>
    public abstract class DataType : IDataType
    {
        private readonly string id;
        private string range = string.Empty;

        protected DataType(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return this.id; }
        }

        public abstract Type NativeType { get; }

        public virtual string GetRange()
        {
            return this.range;
        }

        public void SetRange(string newRange)
        {
            this.range = newRange ?? string.Empty;
        }

        /// <summary>Creates an attribute of this type under the given parent.</summary>
        public abstract Attribute CreateAttribute(string attributeId, IElement parent);

        IAttribute IDataType.InstantiateAttribute(string attributeId, bool isProperty, string initialValue)
        {
            return this.InstantiateAttribute(attributeId, isProperty, initialValue);
        }

        public Attribute InstantiateAttribute(string attributeId, bool isProperty, string initialValue)
        {
            Attribute attribute = this.CreateAttribute(attributeId, null);
            attribute.DataType = this;
            attribute.IsProperty = isProperty;
            if (initialValue != null)
            {
                attribute.InitializeValue(initialValue);
            }
            string ownRange = this.GetRange();
            if (!string.IsNullOrEmpty(ownRange))
            {
                attribute.UpdateRange(ownRange);
            }
            return attribute;
        }

        public override string ToString()
        {
            return this.id;
        }
    }
}

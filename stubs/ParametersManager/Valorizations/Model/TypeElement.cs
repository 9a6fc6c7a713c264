// Stand-in for the missing framework's parameter model: TypeElement, an enumerated type of a model (TYP#) with its label attributes.
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations.Model
{
    /// <summary>
    /// Model element of a data type (TYP#): holds one string attribute "&lt;code&gt;_Label" per
    /// enumeration entry; changing one changes the label of the entry.
    /// </summary>
    public class TypeElement : Element
    {
        private readonly Dictionary<string, IAttribute> attributes = new Dictionary<string, IAttribute>();

        public TypeElement(DataType dataType, IElement parent)
            : base(dataType.Id, parent)
        {
            this.DataType = dataType;
            AbstractEnumType enumType = dataType as AbstractEnumType;
            AbstractMixedType mixedType = dataType as AbstractMixedType;
            if (enumType == null && mixedType != null)
            {
                enumType = mixedType.EnumDataType;
            }
            if (enumType != null)
            {
                foreach (EnumItem item in enumType.Items)
                {
                    EnumItem entry = item;
                    StringAttribute label = new StringAttribute(item.Code + "_Label", this, item.Label);
                    label.ValueChanged += (sender, attribute) => entry.Label = attribute.AsString();
                    this.attributes[label.Id] = label;
                }
            }
        }

        public DataType DataType { get; private set; }

        public override string PathPrefix
        {
            get { return "TYP#"; }
        }

        public IAttribute GetAttribute(string attributeId)
        {
            IAttribute attribute;
            return attributeId != null && this.attributes.TryGetValue(attributeId, out attribute) ? attribute : null;
        }
    }
}

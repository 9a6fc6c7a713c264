// Stand-in for the missing framework's parameter model: AbstractEnumAttribute, an attribute of an enumerated type.
using System;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;

namespace ParametersManager.Valorizations.Attributes.Enum
{
    /// <summary>
    /// Attribute of an enumerated type. The native value is the number; AsString gives the code,
    /// AsDisplayedValue the label. ChangeFrom accepts a code, a label or a number.
    /// </summary>
    public abstract class AbstractEnumAttribute : AbstractCodedAttribute, IEnumAttribute
    {
        protected AbstractEnumAttribute(string id, IElement parent, Type nativeType)
            : base(id, parent, nativeType)
        {
        }

        public AbstractEnumType EnumType
        {
            get { return this.DataType as AbstractEnumType; }
        }

        protected override AbstractEnumType Codes
        {
            get { return this.EnumType; }
        }

        protected long NumericValue
        {
            get { return Convert.ToInt64(this.RawValue, CultureInfo.InvariantCulture); }
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new EnumType<long>(this.Id + ".Type");
        }

        /// <summary>Code of a numeric value given as text, null when no item has that value.</summary>
        public string GetCodeFromValue(string value)
        {
            long number;
            AbstractEnumType type = this.EnumType;
            EnumItem item = type != null && AbstractEnumType.TryNumber(value, out number) ? type.FindByValue(number) : null;
            return item != null ? item.Code : null;
        }
    }
}

// Stand-in for the missing framework's parameter model: AbstractMixedAttribute, a number that may also take named values.
using System;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Attributes.Enum;

namespace ParametersManager.Valorizations.Attributes.Mixed
{
    /// <summary>
    /// Attribute of a mixed type: native value is the number; AsString gives the code when the
    /// number is a named value, else the number.
    /// </summary>
    public abstract class AbstractMixedAttribute : AbstractCodedAttribute, IEnumerableAttribute
    {
        protected AbstractMixedAttribute(string id, IElement parent, Type nativeType)
            : base(id, parent, nativeType)
        {
        }

        public AbstractMixedType MixedType
        {
            get { return this.DataType as AbstractMixedType; }
        }

        protected override AbstractEnumType Codes
        {
            get
            {
                AbstractMixedType type = this.MixedType;
                return type != null ? type.EnumDataType : null;
            }
        }

        protected override bool TryOtherNumber(string text, out long number)
        {
            double real;
            number = 0;
            if (text == null || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
            {
                return false;
            }
            number = (long)Math.Round(real);
            return true;
        }
    }
}

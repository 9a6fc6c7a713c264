// Stand-in for the missing framework's parameter model: AbstractMixedAttribute, a number that may also take named values.
using System;
using System.Collections.Generic;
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
    public abstract class AbstractMixedAttribute : Attribute, IEnumerableAttribute
    {
        private readonly long minimum;
        private readonly long maximum;
        private readonly int size;
        private readonly Type nativeType;

        protected AbstractMixedAttribute(string id, IElement parent, Type nativeType)
            : base(id, parent, IntegerTypeInfo.FromLong(nativeType, 0))
        {
            this.nativeType = nativeType;
            IntegerTypeInfo.Describe(nativeType, out this.minimum, out this.maximum, out this.size);
        }

        public AbstractMixedType MixedType
        {
            get { return this.DataType as AbstractMixedType; }
        }

        private AbstractEnumType Codes
        {
            get
            {
                AbstractMixedType type = this.MixedType;
                return type != null ? type.EnumDataType : null;
            }
        }

        protected override bool TryConvert(object input, out object converted)
        {
            converted = null;
            if (input == null)
            {
                return false;
            }
            string text = input as string;
            AbstractEnumType codes = this.Codes;
            if (text != null && codes != null)
            {
                EnumItem item = codes.FindByCode(text) ?? codes.FindByLabel(text);
                if (item != null)
                {
                    converted = IntegerTypeInfo.FromLong(this.nativeType, item.NumericValue);
                    return true;
                }
            }
            long number;
            if (!AbstractEnumType.TryNumber(input, out number))
            {
                double real;
                if (text == null || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                {
                    return false;
                }
                number = (long)Math.Round(real);
            }
            if (number < this.minimum || number > this.maximum)
            {
                long span = this.maximum - this.minimum + 1;
                if (this.minimum == 0 && number < 0 && number >= -(span / 2))
                {
                    number += span;
                }
                else if (this.minimum < 0 && number > this.maximum && number < span)
                {
                    number -= span;
                }
                else
                {
                    return false;
                }
            }
            converted = IntegerTypeInfo.FromLong(this.nativeType, number);
            return true;
        }

        protected override string Format(object nativeValue)
        {
            long number = Convert.ToInt64(nativeValue ?? 0, CultureInfo.InvariantCulture);
            AbstractEnumType codes = this.Codes;
            EnumItem item = codes != null ? codes.FindByValue(number) : null;
            return item != null ? item.Code : number.ToString(CultureInfo.InvariantCulture);
        }

        protected override string FormatDisplayed(object nativeValue)
        {
            long number = Convert.ToInt64(nativeValue ?? 0, CultureInfo.InvariantCulture);
            AbstractEnumType codes = this.Codes;
            EnumItem item = codes != null ? codes.FindByValue(number) : null;
            return item != null ? item.Label : number.ToString(CultureInfo.InvariantCulture);
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return HostOrder(Convert.ToInt64(nativeValue ?? 0, CultureInfo.InvariantCulture), this.size);
        }

        public IList<string> GetPossibleValues()
        {
            AbstractEnumType codes = this.Codes;
            return codes != null ? codes.GetCodes() : new List<string>();
        }

        public IList<string> GetPossibleDisplayedValues()
        {
            AbstractEnumType codes = this.Codes;
            return codes != null ? codes.GetPossibleDisplayedValues() : new List<string>();
        }

        public string GetDisplayedValueFromCode(string code)
        {
            AbstractEnumType codes = this.Codes;
            EnumItem item = codes != null ? codes.FindByCode(code) : null;
            return item != null ? item.Label : null;
        }

        public string GetCodeValueFromDisplayedValue(string displayedValue)
        {
            AbstractEnumType codes = this.Codes;
            EnumItem item = codes != null ? codes.FindByLabel(displayedValue) : null;
            return item != null ? item.Code : null;
        }
    }
}

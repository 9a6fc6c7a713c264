// Stand-in for the missing framework's parameter model: AbstractCodedAttribute, the shared base of enumerated and mixed attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;

namespace ParametersManager.Valorizations.Attributes.Enum
{
    /// <summary>
    /// Integer attribute whose values may carry codes and labels (taken from Codes). The native value is
    /// the number; AsString gives the code, AsDisplayedValue the label. ChangeFrom accepts a code, a label or a number.
    /// </summary>
    public abstract class AbstractCodedAttribute : Attribute
    {
        private readonly long minimum;
        private readonly long maximum;
        private readonly int size;
        private readonly Type nativeType;

        protected AbstractCodedAttribute(string id, IElement parent, Type nativeType)
            : base(id, parent, IntegerTypeInfo.FromLong(nativeType, 0))
        {
            this.nativeType = nativeType;
            IntegerTypeInfo.Describe(nativeType, out this.minimum, out this.maximum, out this.size);
        }

        protected abstract AbstractEnumType Codes { get; }

        /// <summary>Number of a text that is neither a code, a label nor an integer; false when there is none.</summary>
        protected virtual bool TryOtherNumber(string text, out long number)
        {
            number = 0;
            return false;
        }

        protected override bool TryConvert(object input, out object converted)
        {
            converted = null;
            if (input == null)
            {
                return false;
            }
            AbstractEnumType type = this.Codes;
            string text = input as string;
            if (text != null && type != null)
            {
                EnumItem item = type.FindByCode(text) ?? type.FindByLabel(text);
                if (item != null)
                {
                    converted = IntegerTypeInfo.FromLong(this.nativeType, item.NumericValue);
                    return true;
                }
            }
            long number;
            if (!AbstractEnumType.TryNumber(input, out number) && !this.TryOtherNumber(text, out number))
            {
                return false;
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
            AbstractEnumType type = this.Codes;
            EnumItem item = type != null ? type.FindByValue(number) : null;
            return item != null ? item.Code : number.ToString(CultureInfo.InvariantCulture);
        }

        protected override string FormatDisplayed(object nativeValue)
        {
            long number = Convert.ToInt64(nativeValue ?? 0, CultureInfo.InvariantCulture);
            AbstractEnumType type = this.Codes;
            EnumItem item = type != null ? type.FindByValue(number) : null;
            return item != null ? item.Label : number.ToString(CultureInfo.InvariantCulture);
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return HostOrder(Convert.ToInt64(nativeValue ?? 0, CultureInfo.InvariantCulture), this.size);
        }

        public IList<string> GetPossibleValues()
        {
            AbstractEnumType type = this.Codes;
            return type != null ? type.GetCodes() : new List<string>();
        }

        public IList<string> GetPossibleDisplayedValues()
        {
            AbstractEnumType type = this.Codes;
            return type != null ? type.GetPossibleDisplayedValues() : new List<string>();
        }

        /// <summary>Label of a code, null when the code is unknown.</summary>
        public string GetDisplayedValueFromCode(string code)
        {
            AbstractEnumType type = this.Codes;
            EnumItem item = type != null ? type.FindByCode(code) : null;
            return item != null ? item.Label : null;
        }

        /// <summary>Code of a label, null when the label is unknown.</summary>
        public string GetCodeValueFromDisplayedValue(string displayedValue)
        {
            AbstractEnumType type = this.Codes;
            EnumItem item = type != null ? type.FindByLabel(displayedValue) : null;
            return item != null ? item.Code : null;
        }
    }
}

// Stand-in for the missing framework's parameter model: AbstractEnumType, an enumerated type (TYP#).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ParametersManager.Descriptors.DataTypes.Enums
{
    /// <summary>
    /// Enumerated type: list of codes with their numeric value and displayed label, over an integer type.
    /// </summary>
    public abstract class AbstractEnumType : DataType
    {
        private readonly List<EnumItem> items = new List<EnumItem>();

        protected AbstractEnumType(string id)
            : base(id)
        {
        }

        /// <summary>The integer type the codes are stored in.</summary>
        public abstract IDataType GetInternalType();

        public IList<EnumItem> Items
        {
            get { return this.items.AsReadOnly(); }
        }

        public void AddItem(string code, long value, string label)
        {
            this.items.RemoveAll(i => i.Code == code);
            this.items.Add(new EnumItem(code, value, label));
        }

        public EnumItem FindByCode(string code)
        {
            return code == null ? null : this.items.Find(i => i.Code == code);
        }

        public EnumItem FindByValue(long value)
        {
            return this.items.Find(i => i.NumericValue == value);
        }

        public EnumItem FindByLabel(string label)
        {
            return label == null ? null : this.items.Find(i => i.Label == label) ?? this.items.Find(i => string.Equals(i.Label, label, StringComparison.OrdinalIgnoreCase));
        }

        public IList<string> GetCodes()
        {
            return this.items.ConvertAll(i => i.Code);
        }

        public IList<string> GetPossibleDisplayedValues()
        {
            return this.items.ConvertAll(i => i.Label);
        }

        /// <summary>Label of a code, empty when the code is unknown.</summary>
        public string GetDisplayedValue(string code)
        {
            EnumItem item = this.FindByCode(code);
            return item != null ? item.Label : string.Empty;
        }

        /// <summary>Code of a numeric value (number or its text), null when no entry has that value.</summary>
        public string GetCodeFromPossibleValue(object value)
        {
            long number;
            if (!TryNumber(value, out number))
            {
                EnumItem byCode = this.FindByCode(Convert.ToString(value, CultureInfo.InvariantCulture));
                return byCode != null ? byCode.Code : null;
            }
            EnumItem item = this.FindByValue(number);
            return item != null ? item.Code : null;
        }

        /// <summary>Numeric value of a code, null when the code is unknown.</summary>
        public EnumValue GetValueByCode(string code)
        {
            EnumItem item = this.FindByCode(code);
            return item == null ? null : new EnumValue(IntegerTypeInfo.FromLong(this.GetInternalType().NativeType, item.NumericValue));
        }

        public override Type NativeType
        {
            get { return this.GetInternalType().NativeType; }
        }

        public override string GetRange()
        {
            return string.Join(";", this.items.ConvertAll(i => i.Code).ToArray());
        }

        internal static bool TryNumber(object value, out long number)
        {
            number = 0;
            if (value == null)
            {
                return false;
            }
            if (value is string)
            {
                string text = ((string)value).Trim();
                if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    return long.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number);
                }
                return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
            }
            if (value is bool)
            {
                number = (bool)value ? 1 : 0;
                return true;
            }
            if (value is IConvertible)
            {
                try
                {
                    number = value is ulong ? unchecked((long)(ulong)value) : Convert.ToInt64(value, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }
    }
}

// Stand-in for the missing framework's parameter model: Attribute, base of every typed attribute.
using System;
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Base of the typed attributes: holds the current and the persisted value, converts the values
    /// given to ChangeFrom into the native type, checks the range and raises ValueChanged.
    /// Properties (PPT#) are attributes whose parent is this attribute.
    /// </summary>
    public abstract class Attribute : Element, IExtendedAttribute
    {
        /// <summary>Boolean properties every attribute answers for (created on first use).</summary>
        private static readonly string[] ImplicitBooleanProperties = { "ReadOnly", "ModifiedFS", "ModifiedCV", "ModifiedEx", "Visible", "Enabled" };

        private readonly object valueLock = new object();
        private readonly Dictionary<string, IAttribute> properties = new Dictionary<string, IAttribute>(StringComparer.Ordinal);
        private readonly List<string> propertyOrder = new List<string>();
        private object currentValue;
        private object persistedValue;
        private AttributeRange range;
        private IDataType dataType;
        private bool isProperty;

        public event IAttributeValueChangedHandler ValueChanged;

        protected Attribute(string id, IElement parent, object initialValue)
            : base(id, parent)
        {
            this.currentValue = initialValue;
            this.persistedValue = initialValue;
        }

        public override string PathPrefix
        {
            get { return this.isProperty ? "PPT#" : "ATB#"; }
        }

        /// <summary>True when this attribute is a property (PPT#) of another attribute.</summary>
        public bool IsProperty
        {
            get { return this.isProperty; }
            internal set { this.isProperty = value; }
        }

        public string Key
        {
            get { return this.Path; }
        }

        public virtual IDataType DataType
        {
            get
            {
                if (this.dataType == null)
                {
                    this.dataType = this.CreateDefaultDataType();
                }
                return this.dataType;
            }
            set { this.dataType = value; }
        }

        /// <summary>Data type used when the model gives none.</summary>
        protected abstract IDataType CreateDefaultDataType();

        public object Value
        {
            get { return this.AsObject(); }
        }

        public bool Modified { get; set; }

        public AttributeRange Range
        {
            get
            {
                if (this.range == null)
                {
                    this.range = new AttributeRange();
                }
                return this.range;
            }
        }

        /// <summary>Value in its native type (uint, short, string, bool, ...).</summary>
        protected object RawValue
        {
            get
            {
                lock (this.valueLock)
                {
                    return this.currentValue;
                }
            }
        }

        #region Conversions done by the typed attributes

        /// <summary>Converts any value given to ChangeFrom (native, string, other number) to the native type.</summary>
        protected abstract bool TryConvert(object input, out object converted);

        /// <summary>Text form of a native value (the one AsString returns).</summary>
        protected virtual string Format(object nativeValue)
        {
            return nativeValue == null ? string.Empty : Convert.ToString(nativeValue, CultureInfo.InvariantCulture);
        }

        /// <summary>Displayed form of a native value.</summary>
        protected virtual string FormatDisplayed(object nativeValue)
        {
            return this.Format(nativeValue);
        }

        /// <summary>Converts a displayed text back to the native type.</summary>
        protected virtual bool TryConvertDisplayed(string displayed, out object converted)
        {
            return this.TryConvert(displayed, out converted);
        }

        /// <summary>Bytes of a native value (big-endian for numbers, as the drive uses).</summary>
        protected abstract byte[] ToBytes(object nativeValue);

        #endregion

        public virtual string AsString()
        {
            return this.Format(this.RawValue);
        }

        public virtual bool AsBoolean()
        {
            object value = this.RawValue;
            if (value is bool)
            {
                return (bool)value;
            }
            string text = this.AsString();
            bool booleanValue;
            if (bool.TryParse(text, out booleanValue))
            {
                return booleanValue;
            }
            double number;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number != 0;
            }
            object native = value;
            if (native != null && !(native is string))
            {
                try
                {
                    return Convert.ToDouble(native, CultureInfo.InvariantCulture) != 0;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return string.Equals(text, "Yes", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "On", StringComparison.OrdinalIgnoreCase);
        }

        public virtual byte[] AsBytes()
        {
            return this.ToBytes(this.RawValue);
        }

        public virtual object AsObject()
        {
            return this.RawValue;
        }

        public virtual string AsDisplayedValue()
        {
            return this.FormatDisplayed(this.RawValue);
        }

        public virtual string PersistedValueAsString()
        {
            lock (this.valueLock)
            {
                return this.Format(this.persistedValue);
            }
        }

        public string PersistedValueAsDisplayedValue()
        {
            return this.FormatDisplayed(this.PersistedValueAsObject());
        }

        public object PersistedValueAsObject()
        {
            lock (this.valueLock)
            {
                return this.persistedValue;
            }
        }

        public string AsHexString()
        {
            return ToHex(this.AsBytes());
        }

        public string PersistedValueAsHexString()
        {
            return ToHex(this.ToBytes(this.PersistedValueAsObject()));
        }

        private string ToHex(byte[] bytes)
        {
            // Integer values are held low byte first (HostOrder); the hex text reads from the high byte.
            if (bytes != null && (this is IntegerAttribute || this is Enum.AbstractCodedAttribute || this is RegisterBaseAttribute))
            {
                bytes = (byte[])bytes.Clone();
                Array.Reverse(bytes);
            }
            string hex = bytes == null ? string.Empty : BitConverter.ToString(bytes).Replace("-", string.Empty).TrimStart('0');
            return hex.Length == 0 ? "0" : hex;
        }

        public bool ChangeFrom(object source, object newValue)
        {
            return this.ChangeFrom(source, newValue, true);
        }

        public virtual bool ChangeFrom(object source, object newValue, bool notify)
        {
            object converted;
            if (newValue is IAttribute)
            {
                newValue = ((IAttribute)newValue).AsObject();
            }
            if (!this.TryConvert(newValue, out converted))
            {
                return false;
            }
            return this.SetNativeValue(source, converted, notify);
        }

        public bool ChangeFrom(object source, object newValue, bool update = true, bool unsetModified = false)
        {
            bool changed = this.ChangeFrom(source, newValue, update);
            if (unsetModified)
            {
                this.Modified = false;
            }
            return changed;
        }

        public bool ChangeFromString(object source, string newValue)
        {
            return this.ChangeFrom(source, newValue, true);
        }

        public bool ChangeFromString(object source, string newValue, bool notify)
        {
            return this.ChangeFrom(source, newValue, notify);
        }

        public bool ChangeFromDisplayedString(object source, string displayedValue)
        {
            return this.ChangeFromDisplayedString(source, displayedValue, true);
        }

        public virtual bool ChangeFromDisplayedString(object source, string displayedValue, bool notify)
        {
            object converted;
            if (!this.TryConvertDisplayed(displayedValue, out converted))
            {
                return false;
            }
            return this.SetNativeValue(source, converted, notify);
        }

        /// <summary>Stores a native value: checks the range, marks Modified and notifies when it changed.</summary>
        protected bool SetNativeValue(object source, object nativeValue, bool notify)
        {
            if (this.range != null && !this.range.IsInRange(nativeValue))
            {
                return false;
            }
            bool changed;
            lock (this.valueLock)
            {
                changed = !ValuesEqual(this.currentValue, nativeValue);
                this.currentValue = nativeValue;
            }
            if (changed)
            {
                this.Modified = true;
                if (notify)
                {
                    this.RaiseValueChanged(source);
                }
            }
            return true;
        }

        /// <summary>Sets value and persisted value without any notification (model loading).</summary>
        public void InitializeValue(object newValue)
        {
            object converted;
            if (this.TryConvert(newValue, out converted))
            {
                lock (this.valueLock)
                {
                    this.currentValue = converted;
                    this.persistedValue = converted;
                }
                this.Modified = false;
            }
        }

        protected static bool ValuesEqual(object left, object right)
        {
            if (left is byte[] && right is byte[])
            {
                byte[] a = (byte[])left;
                byte[] b = (byte[])right;
                if (a.Length != b.Length)
                {
                    return false;
                }
                for (int i = 0; i < a.Length; i++)
                {
                    if (a[i] != b[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            if (left is System.Collections.ICollection || right is System.Collections.ICollection)
            {
                return false;
            }
            return object.Equals(left, right);
        }

        protected virtual void RaiseValueChanged(object source)
        {
            IAttributeValueChangedHandler handler = this.ValueChanged;
            if (handler != null)
            {
                handler(source, this);
            }
            Parameter parameter = this.Parent as Parameter;
            if (parameter != null)
            {
                parameter.OnAttributeValueChanged(source, this);
            }
            ParametersManager.Valorizations.Model.ParameterModel model = this.OwnerModel;
            if (model != null)
            {
                model.OnAttributeValueChanged(source, this);
            }
        }

        public virtual void ApplyChanges()
        {
            lock (this.valueLock)
            {
                this.persistedValue = this.currentValue;
            }
            this.Modified = false;
        }

        public virtual void CancelChanges()
        {
            bool changed;
            lock (this.valueLock)
            {
                changed = !ValuesEqual(this.currentValue, this.persistedValue);
                this.currentValue = this.persistedValue;
            }
            this.Modified = false;
            if (changed)
            {
                this.RaiseValueChanged(this);
            }
        }

        public virtual void UpdateRange(string newRange)
        {
            this.Range.Parse(newRange);
        }

        #region Properties (PPT#)

        public IAttribute GetProperty(string propertyId)
        {
            if (propertyId == null)
            {
                return null;
            }
            lock (this.properties)
            {
                IAttribute property;
                if (this.properties.TryGetValue(propertyId, out property))
                {
                    return property;
                }
                if (this.isProperty)
                {
                    return null;
                }
                if (Array.IndexOf(ImplicitBooleanProperties, propertyId) >= 0)
                {
                    property = new BooleanAttribute(propertyId, this, propertyId == "Visible" || propertyId == "Enabled");
                    this.AddPropertyUnlocked(property);
                    return property;
                }
                if (propertyId == "SupportedValues")
                {
                    property = new ListOfStringsAttribute(propertyId, this);
                    ((Attribute)property).InitializeValue(this.DataType != null ? this.DataType.GetRange() : string.Empty);
                    this.AddPropertyUnlocked(property);
                    return property;
                }
                return null;
            }
        }

        public IAttributesDictionary GetProperties()
        {
            lock (this.properties)
            {
                AttributesDictionary list = new AttributesDictionary();
                foreach (string id in this.propertyOrder)
                {
                    list.Add(this.properties[id]);
                }
                return list;
            }
        }

        public bool HasProperty(string propertyId)
        {
            lock (this.properties)
            {
                return propertyId != null && this.properties.ContainsKey(propertyId);
            }
        }

        public IAttribute AddProperty(IAttribute property)
        {
            lock (this.properties)
            {
                return this.AddPropertyUnlocked(property);
            }
        }

        private IAttribute AddPropertyUnlocked(IAttribute property)
        {
            Attribute concrete = property as Attribute;
            if (concrete != null)
            {
                concrete.isProperty = true;
                concrete.SetParent(this);
            }
            if (!this.properties.ContainsKey(property.Id))
            {
                this.propertyOrder.Add(property.Id);
            }
            this.properties[property.Id] = property;
            return property;
        }

        #endregion

        #region Byte helpers

        /// <summary>The value's low bytes in host (BitConverter, low byte first) order, as the file encoders read them.</summary>
        protected static byte[] HostOrder(long value, int size)
        {
            byte[] bytes = new byte[size];
            for (int i = 0; i < size; i++)
            {
                bytes[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return bytes;
        }

        /// <summary>Parses an integer text: decimal, or hexadecimal with 0x.</summary>
        protected static bool TryParseInteger(string text, out long result)
        {
            result = 0;
            if (text == null)
            {
                return false;
            }
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return long.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result);
            }
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return true;
            }
            double number;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && Math.Abs(number - Math.Round(number)) < 1e-9)
            {
                result = (long)Math.Round(number);
                return true;
            }
            bool booleanValue;
            if (bool.TryParse(text, out booleanValue))
            {
                result = booleanValue ? 1 : 0;
                return true;
            }
            return false;
        }

        /// <summary>Converts any numeric-like value to a long.</summary>
        protected static bool TryToInteger(object input, out long result)
        {
            result = 0;
            if (input == null)
            {
                return false;
            }
            if (input is string)
            {
                return TryParseInteger((string)input, out result);
            }
            if (input is bool)
            {
                result = (bool)input ? 1 : 0;
                return true;
            }
            if (input is byte[])
            {
                byte[] bytes = (byte[])input;
                foreach (byte b in bytes)
                {
                    result = (result << 8) | b;
                }
                return bytes.Length > 0;
            }
            if (input is IConvertible)
            {
                try
                {
                    if (input is float || input is double || input is decimal)
                    {
                        result = (long)Math.Round(Convert.ToDouble(input, CultureInfo.InvariantCulture));
                    }
                    else if (input is ulong)
                    {
                        result = unchecked((long)(ulong)input);
                    }
                    else
                    {
                        result = Convert.ToInt64(input, CultureInfo.InvariantCulture);
                    }
                    return true;
                }
                catch (Exception)
                {
                    return TryParseInteger(Convert.ToString(input, CultureInfo.InvariantCulture), out result);
                }
            }
            return TryParseInteger(input.ToString(), out result);
        }

        #endregion
    }
}

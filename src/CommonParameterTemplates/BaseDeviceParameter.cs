namespace CommonParameterTemplates
{
    using System;
    using System.Text;

    using ArchitectureLayer.Services;

    using ParametersManager.Descriptors.DataTypes;
    using ParametersManager.Descriptors.DataTypes.Enums;
    using ParametersManager.Descriptors.DataTypes.Mixed;
    using ParametersManager.Descriptors.Parameters;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// This class represents a parameter which contains some attributes that are used in configuration standards.
    /// </summary>
    public class BaseDeviceParameter : CustomParameter
    {
        #region Private fields

        /// <summary>
        /// This value is the customer configuration value of this parameter for configuration 1.
        /// </summary>
        private string cusConf1Value;

        /// <summary>
        /// This value is the customer configuration value of this parameter for configuration 2.
        /// </summary>
        private string cusConf2Value;

        /// <summary>
        /// This value is the customer configuration value of this parameter for configuration 3.
        /// </summary>
        private string cusConf3Value;

        /// <summary>
        /// This value is the OEM configuration value of this parameter for configuration 0.
        /// </summary>
        private string oemConf0Value;

        /// <summary>
        /// This value is the OEM configuration value of this parameter for configuration 1.
        /// </summary>
        private string oemConf1Value;

        /// <summary>
        /// This value is the OEM configuration value of this parameter for configuration 2.
        /// </summary>
        private string oemConf2Value;

        /// <summary>
        /// This value is the OEM configuration value of this parameter for configuration 3.
        /// </summary>
        private string oemConf3Value;

        #endregion

        /// <summary>
        /// Starts as "NotClassified" until a caller sets it. Because the setter ignores null, this
        /// can never be cleared back to null.
        /// </summary>
        string paramType = "NotClassified";
        string displayedConf0Value;
        string cusConf0Value;

        /// <summary>
        /// Notifies only on a real change. A null value is ignored, so this value cannot be cleared
        /// through the setter.
        /// </summary>
        public string DisplayedConf0Value
        {
            get
            {
                return displayedConf0Value;
            }
            set
            {
                // Unlike CusConf1Value and the OEM values, this setter does not set
                // IsModifiedFromDefault.
                if (value != null && value != displayedConf0Value)
                {
                    this.displayedConf0Value = value;
                    this.NotifyAttributeChanged("DisplayedConf0Value");
                }
            }
        }

        public string CusConf0Value
        {
            get
            {
                return cusConf0Value;
            }
            set
            {
                // Like DisplayedConf0Value, a change to configuration 0's customer value does not
                // mark the parameter as modified from default.
                if (value != null && value != cusConf0Value)
                {
                    this.cusConf0Value = value;
                    this.NotifyAttributeChanged("CusConf0Value");
                }
            }
        }

        public string ParamType
        {
            get
            {
                return paramType;
            }
            set
            {
                if (value != null && value != paramType)
                {
                    this.paramType = value;
                    this.NotifyAttributeChanged("ParamType");
                }
            }
        }

        #region Properties

        /// <summary>
        /// This property represents the customer configuration value of this parameter for configuration 1.
        /// </summary>
        public string CusConf1Value
        {
            get { return this.cusConf1Value; }
            set
            {
                if (value != null && value != this.cusConf1Value)
                {
                    // Any non-null change marks the parameter as modified. Nothing in this class
                    // ever sets the flag back to false.
                    this.IsModifiedFromDefault = true;
                    this.cusConf1Value = value;
                    this.NotifyAttributeChanged("CusConf1Value");
                }
            }
        }

        /// <summary>
        /// This property represents the customer configuration value of this parameter for configuration 2.
        /// </summary>
        public string CusConf2Value
        {
            get { return this.cusConf2Value; }
            set
            {
                if (value != null && value != this.cusConf2Value)
                {
                    // This setter marks the parameter as modified but raises no attribute-changed
                    // notification, unlike CusConf1Value.
                    this.IsModifiedFromDefault = true;
                    this.cusConf2Value = value;
                }
            }
        }

        /// <summary>
        /// This property represents the customer configuration value of this parameter for configuration 3.
        /// </summary>
        public string CusConf3Value
        {
            get { return this.cusConf3Value; }
            set
            {
                if (value != null && value != this.cusConf3Value)
                {
                    this.cusConf3Value = value;
                    this.IsModifiedFromDefault = true;
                }
            }
        }

        /// <summary>
        /// This property returns the OEM valorization for configuration 0.
        /// </summary>
        public string OemConf0Value
        {
            get { return this.oemConf0Value; }
            set
            {
                if (value != null && value != this.oemConf0Value)
                {
                    this.oemConf0Value = value;
                    this.IsModifiedFromDefault = true;
                }
            }
        }

        /// <summary>
        /// This property returns the OEM valorization for configuration 1.
        /// </summary>
        public string OemConf1Value
        {
            get { return this.oemConf1Value; }
            set
            {
                if (value != null && value != this.oemConf1Value)
                {
                    this.oemConf1Value = value;
                    this.IsModifiedFromDefault = true;
                }
            }
        }

        /// <summary>
        /// This property returns the OEM valorization for configuration 2.
        /// </summary>
        public string OemConf2Value
        {
            get { return this.oemConf2Value; }
            set
            {
                if (value != null && value != this.oemConf2Value)
                {
                    this.oemConf2Value = value;
                    this.IsModifiedFromDefault = true;
                }
            }
        }

        /// <summary>
        /// This property returns the OEM valorization for configuration 3.
        /// </summary>
        public string OemConf3Value
        {
            get { return this.oemConf3Value; }
            set
            {
                if (value != null && value != this.oemConf3Value)
                {
                    this.oemConf3Value = value;
                    this.IsModifiedFromDefault = true;
                }
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Every value starts as null, except ParamType, which starts as "NotClassified".
        /// </summary>
        public BaseDeviceParameter(IParameterDescriptor parameterDescriptor, IServicesManager servicesManager)
            : base(parameterDescriptor, servicesManager)
        {
        }

        #endregion

        #region Public methods    

        /// <summary>
        /// This method is used to get the parameter attribute value.
        /// </summary>
        /// <param name="attributeId">Id of the attribute for which the value is requested</param>
        /// <returns>Attribute value</returns>
        public override string GetAttributeValue(string attributeId)
        {
            // Stays null for an id that neither this class nor the base class knows.
            string result = null;

            switch (attributeId)
            {
                case "CusConf0Value":
                    result = this.CusConf0Value;
                    break;
                case "CusConf1Value":
                    result = this.CusConf1Value;
                    break;
                case "CusConf2Value":
                    result = this.CusConf2Value;
                    break;
                case "CusConf3Value":
                    result = this.CusConf3Value;
                    break;
                case "OemConf0Value":
                    result = this.OemConf0Value;
                    break;
                case "OemConf1Value":
                    result = this.OemConf1Value;
                    break;
                case "OemConf2Value":
                    result = this.OemConf2Value;
                    break;
                case "OemConf3Value":
                    result = this.OemConf3Value;
                    break;
                case "DisplayedConf0Value":
                    result = this.displayedConf0Value;
                    break;
                case "ParamType":
                    result = ParamType;
                    break;
            }
            // When the base class also reports this id, its value replaces the one chosen in the
            // switch above.
            if (base.HasAttribute(attributeId))
            {
                result = base.GetAttributeValue(attributeId);
            }
            return result;
        }

        /// <summary>
        /// This method is used to know if a given parameter has a particular attribute
        /// </summary>
        /// <param name="attributeId">Id of the attribute to check</param>
        /// <returns>True if the attribute exists, False otherwise.</returns>
        public override bool HasAttribute(string attributeId)
        {
            // The ids handled here return true without asking the base class. Every other id is
            // delegated to the base class.
            bool result = false;

            switch (attributeId)
            {
                case "CusConf0Value":
                    result = true;
                    break;

                case "CusConf1Value":
                    result = true;
                    break;

                case "CusConf2Value":
                    result = true;
                    break;

                case "CusConf3Value":
                    result = true;
                    break;

                case "OemConf0Value":
                    result = true;
                    break;

                case "OemConf1Value":
                    result = true;
                    break;

                case "OemConf2Value":
                    result = true;
                    break;

                case "OemConf3Value":
                    result = true;
                    break;

                case "ParamType":
                    result = true;
                    break;
                default:
                    result = base.HasAttribute(attributeId);
                    break;
            }
            return result;
        }

        /// <summary>
        /// This method is used to set a value for a defined attribute in the parameter
        /// </summary>
        /// <param name="attributeId">Attribute id</param>
        /// <param name="attributeValue">Attribute value</param>
        /// <returns>True is the attribute has been set correctly and False otherwise</returns>
        public override bool SetAttributeValue(string attributeId, string attributeValue)
        {
            // Calls the three-argument overload with persistedValueChanged set to true.
            return this.SetAttributeValue(attributeId, attributeValue, true);
        }

        /// <summary>
        /// This method is used to set a value for a defined attribute in the parameter
        /// </summary>
        /// <param name="attributeId">Attribute id</param>
        /// <param name="attributeValue">Attribute value</param>
        /// <param name="persistedValueChanged">True if attribute changes have to be taken into account, false otherwise</param>
        /// <returns>True is the attribute has been set correctly and False otherwise</returns>
        public override bool SetAttributeValue(string attributeId, string attributeValue, bool persistedValueChanged)
        {
            // Stays true for every id this class handles, even when the setter ignored the value
            // because it was null or unchanged.
            bool result = true;

            switch (attributeId)
            {
                case "CusConf0Value":
                    this.CusConf0Value = attributeValue;
                    break;
                case "CusConf1Value":
                    this.CusConf1Value = attributeValue;
                    break;

                case "CusConf2Value":
                    this.CusConf2Value = attributeValue;
                    break;

                case "CusConf3Value":
                    this.CusConf3Value = attributeValue;
                    break;

                case "OemConf0Value":
                    this.OemConf0Value = attributeValue;
                    break;

                case "OemConf1Value":
                    this.OemConf1Value = attributeValue;
                    break;

                case "OemConf2Value":
                    this.OemConf2Value = attributeValue;
                    break;

                case "OemConf3Value":
                    this.OemConf3Value = attributeValue;
                    break;

                case "DisplayedConf0Value":
                    // Writes the field directly rather than going through the property. A null
                    // value is stored and no change notification is raised.
                    this.displayedConf0Value = attributeValue;
                    break;
                case "ParamType":
                    this.ParamType = attributeValue;
                    break;
                default:
                    // Only ids unknown to this class reach the base class, and
                    // persistedValueChanged is used only on this path.
                    result = base.SetAttributeValue(attributeId, attributeValue, persistedValueChanged);
                    break;
            }
            return result;
        }

        /// <summary>
        /// For ushort and short enum types, maps the value's text to its enum code. For any other
        /// type, or when there is no "Value" attribute, returns value.ToString(). A null value
        /// throws NullReferenceException before any check is made.
        /// </summary>
        public virtual string BytesToString(object value)
        {
            // Every conversion depends on the data type of the "Value" attribute, not on the
            // attribute being converted.
            IAttribute valueAttribute = this.GetAttribute("Value");

            string stringValue = value.ToString();

            if (valueAttribute != null)
            {
                IDataType dataType = valueAttribute.DataType;

                if (dataType is EnumType<ushort>)
                {
                    EnumType<ushort> enumType = valueAttribute.DataType as EnumType<ushort>;
                    if (enumType != null)
                    {
                        stringValue = enumType.GetCodeFromPossibleValue(value.ToString());
                    }
                }
                else if (dataType is EnumType<short>)
                {
                    EnumType<short> enumType = valueAttribute.DataType as EnumType<short>;
                    if (enumType != null)
                    {
                        stringValue = enumType.GetCodeFromPossibleValue(value.ToString());
                    }
                }
            }
            return stringValue;
        }

        /// <summary>
        /// This method is used to convert the value of this parameter in bytes.
        /// </summary>
        /// <param name="val">The string value</param>
        /// <returns>An array of bytes</returns>
        public virtual byte[] ValueInBytes(string val)
        {
            // Converts text to the raw bytes of the "Value" attribute's type. Returns null when
            // that attribute is missing or its type matches no branch. BitConverter uses machine
            // byte order, which is little-endian on x86, so UInt16 "258" becomes { 0x02, 0x01 }
            // and Int32 "-1" becomes { 0xFF, 0xFF, 0xFF, 0xFF }.
            IAttribute valueAttribute = this.GetAttribute("Value");

            if (valueAttribute != null)
            {
                IDataType dataType = valueAttribute.DataType;

                // Each integer width accepts either its plain type or the register template of the
                // same width. The first branch that matches wins, so the order of the branches
                // decides which conversion a type gets.
                if (dataType is UInt16Type || dataType is RegisterDataTypeTemplate<UInt16>)
                {
                    UInt16 valueToConvert;
                    // The TryParse result is ignored, so unparsable or out-of-range text yields 0.
                    // For example, "abc" or "70000" both give { 0x00, 0x00 }.
                    UInt16.TryParse(val, out valueToConvert);
                    return BitConverter.GetBytes(valueToConvert);
                }

                if (dataType is Int16Type || dataType is RegisterDataTypeTemplate<Int16>)
                {
                    Int16 valueToConvert;
                    Int16.TryParse(val, out valueToConvert);
                    return BitConverter.GetBytes(valueToConvert);
                }

                if (dataType is UInt32Type || dataType is RegisterDataTypeTemplate<UInt32>)
                {
                    UInt32 valueToConvert;
                    UInt32.TryParse(val, out valueToConvert);
                    return BitConverter.GetBytes(valueToConvert);
                }

                if (dataType is Int32Type || dataType is RegisterDataTypeTemplate<Int32>)
                {
                    Int32 valueToConvert;
                    Int32.TryParse(val, out valueToConvert);
                    return BitConverter.GetBytes(valueToConvert);
                }

                if (dataType is EnumType<short>)
                {
                    EnumType<short> enumType = valueAttribute.DataType as EnumType<short>;
                    if (enumType != null)
                    {
                        Int16 valueToConvert;
                        // The enum code is first mapped to its stored value, which is then parsed
                        // as a number. A failed parse gives the bytes of 0.
                        short.TryParse(enumType.GetValueByCode(val).AsString(), out valueToConvert);
                        return BitConverter.GetBytes(valueToConvert);
                    }
                }

                if (dataType is EnumType<ushort>)
                {
                    EnumType<ushort> enumType = valueAttribute.DataType as EnumType<ushort>;
                    if (enumType != null)
                    {
                        UInt16 valueToConvert;
                        ushort.TryParse(enumType.GetValueByCode(val).AsString(), out valueToConvert);
                        return BitConverter.GetBytes(valueToConvert);
                    }
                }

                // Mixed types try the text as a plain number first and fall back to reading it as
                // an enum code. For example, "5" is converted directly, while a code name is
                // looked up.
                if (dataType is MixedType<ushort>)
                {
                    UInt16 valueToConvert;
                    if (UInt16.TryParse(val, out valueToConvert))
                    {
                        return BitConverter.GetBytes(valueToConvert);
                    }
                    else
                    {
                        var mixedType = valueAttribute.DataType as MixedType<UInt16>;
                        if (mixedType != null)
                        {
                            // Same rule as the direct parse: when the looked-up value does not
                            // parse, the result is zero bytes of this width.
                            UInt16.TryParse(mixedType.EnumDataType.GetValueByCode(val).AsString(), out valueToConvert);
                            return BitConverter.GetBytes(valueToConvert);
                        }
                    }
                }

                if (dataType is MixedType<short>)
                {
                    Int16 valueToConvert;
                    if (Int16.TryParse(val, out valueToConvert))
                    {
                        return BitConverter.GetBytes(valueToConvert);
                    }
                    else
                    {
                        var mixedType = valueAttribute.DataType as MixedType<short>;
                        if (mixedType != null)
                        {
                            Int16.TryParse(mixedType.EnumDataType.GetValueByCode(val).AsString(), out valueToConvert);
                            return BitConverter.GetBytes(valueToConvert);
                        }
                    }
                }

                if (dataType is EnumType<int>)
                {
                    EnumType<int> enumType = valueAttribute.DataType as EnumType<int>;
                    if (enumType != null)
                    {
                        Int32 valueToConvert;
                        Int32.TryParse(enumType.GetValueByCode(val).AsString(), out valueToConvert);
                        return BitConverter.GetBytes(valueToConvert);
                    }
                }


                if (dataType is EnumType<uint>)
                {
                    EnumType<uint> enumType = valueAttribute.DataType as EnumType<uint>;
                    if (enumType != null)
                    {
                        UInt32 valueToConvert;
                        UInt32.TryParse(enumType.GetValueByCode(val).AsString(), out valueToConvert);
                        return BitConverter.GetBytes(valueToConvert);
                    }
                }

                // Produces UTF-8 bytes of variable length with no terminator or padding. A null
                // val throws ArgumentNullException.
                if (dataType is StringType)
                {
                    return Encoding.UTF8.GetBytes(val);
                }
            }

            return null;
        }

        #endregion
    }
}

namespace CommonParameterTemplates
{
    using System;
    using ArchitectureLayer.Services;
    using ParametersManager.Descriptors.Parameters;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// This class represents  the parameter which contains some attributes that are used in configuration standards.
    /// </summary>
    public class DeviceConfigStateParameters : CustomParameter
    {
        /// <summary>
        ///  This constant represents the Reset Counter of the Device Config State.
        /// </summary>
        public const string ResetCounter = "ConfigResetCounter";

        /// <summary>
        /// This constant represents the Loaded Counter of the Device Config State.
        /// </summary>
        public const string LoadedCounter = "ConfigLoadedCounter";

        /// <summary>
        /// This constant represents the Save Counter of the Device Config State.
        /// </summary>
        public const string SavedCounter = "ConfigSavedCounter";

        /// <summary>
        /// This constant represents the Multi Configuration State of the Device Config State.
        /// </summary>
        public const string MultiConfCounter = "MultiConfState";

        /// <summary>
        /// This constant represents the OEM Configuration State of the Device Config State.
        /// </summary>
        public const string OemConfCounter = "OEMConfState";

        /// <summary>
        /// This constant represents the Active Configuration State of the Device Config State.
        /// </summary>
        public const string ActiveConfCounter = "ActiveConfNb";

        /// <summary>
        /// This constant represents the Configuration 0 Stored flag of the Device Config State.
        /// </summary>
        public const string Conf0StoredCounter = "Conf0Stored";

        /// <summary>
        /// This constant represents the Configuration 1 Stored flag of the Device Config State.
        /// </summary>
        public const string Conf1StoredCounter = "Conf1Stored";

        /// <summary>
        /// This constant represents the Configuration 2 Stored flag of the Device Config State.
        /// </summary>
        public const string Conf2StoredCounter = "Conf2Stored";

        /// <summary>
        /// This constant represents the Configuration 3 Stored flag of the Device Config State.
        /// </summary>
        public const string Conf3StoredCounter = "Conf3Stored";

        /// <summary>
        /// This constant represents the Config Signature of the Device Config State.
        /// </summary>
        public const string ConfigurationSignature = "ConfigSignature";

        /// <summary>
        /// This constant represents the Embedded Ethernet Signature of the Device Config State.
        /// </summary>
        public const string EmbeddedEthernetSignature = "EmbeddedEthSignature";

        /// <summary>
        /// This constant represents the Option Ethernet Signature of the Device Config State.
        /// </summary>
        public const string OptionEthernetSignature = "OptionEthSignature";

        /// <summary>
        /// This constant represents the Dynamic Signature of the Device Config State.
        /// </summary>
        public const string DynamicConfSignature = "DynamicSignature";

        /// <summary>
        /// This constant represents the Configuration 0 Name of the Device Config State.
        /// </summary>
        public const string Configuration0Name = "Conf0Name";        

        /// <summary>
        /// This constant represents the Configuration 1 Name of the Device Config State.
        /// </summary>
        public const string Configuration1Name = "Conf1Name";

        /// <summary>
        /// This constant represents the Configuration 2 Name of the Device Config State.
        /// </summary>
        public const string Configuration2Name = "Conf2Name";


        /// <summary>
        /// This constant represents the Configuration 3 Name of the Device Config State.
        /// </summary>
        public const string Configuration3Name = "Conf3Name";

        /// <summary>
        /// This field represents the Default Value of the counters.
        /// </summary>
        public UInt16 DefaultValue = 0xFFFF;

        /// <summary>
        /// This Property represents the Reset Counter.
        /// </summary>
        public UInt16 ConfigResetCounter { get; set; }

        /// <summary>
        /// This Property represents the Loaded Counter.
        /// </summary>
        public UInt16 ConfigLoadedCounter { get; set; }

        /// <summary>
        /// This Property represents the Conf0Stored flag.
        /// </summary>
        public bool Conf0Stored { get; set; }

        /// <summary>
        /// This Property represents the Conf1Stored flag.
        /// </summary>
        public bool Conf1Stored { get; set; }

        /// <summary>
        /// This Property represents the Conf2Stored flag.
        /// </summary>
        public bool Conf2Stored { get; set; }

        /// <summary>
        /// This Property represents the Conf3Stored flag.
        /// </summary>
        public bool Conf3Stored { get; set; }

        /// <summary>
        /// This Property represents the Config Saved Counter.
        /// </summary>
        public UInt16 ConfigSavedCounter { get; set; }

        /// <summary>
        /// This Property represents the MultiConf State.
        /// </summary>
        public byte MultiConfState { get; set; }

        /// <summary>
        /// This Property represents the OEMConf State.
        /// </summary>
        public byte OEMConfState { get; set; }

        /// <summary>
        /// This Property represents the Active Configuration number.
        /// </summary>
        public byte ActiveConfNb { get; set; }

        /// <summary>
        /// This Property represents the Config Signature.
        /// </summary>
        public string ConfigSignature { get; set; }

        /// <summary>
        /// This Property represents the Embedded Ethernet Signature.
        /// </summary>
        public string EmbeddedEthSignature { get; set; }

        /// <summary>
        /// This Property represents the Option Ethernet Signature.
        /// </summary>
        public string OptionEthSignature { get; set; }

        /// <summary>
        /// This Property represents the Dynamic Signature.
        /// </summary>
        public string DynamicSignature { get; set; }


        /// <summary>
        /// This Property represents the Configuration 0 Name.
        /// </summary>
        public string Conf0Name { get; set; }

        /// <summary>
        /// This Property represents the Configuration 1 Name.
        /// </summary>
        public string Conf1Name { get; set; }

        /// <summary>
        /// This Property represents the Configuration 2 Name.
        /// </summary>
        public string Conf2Name { get; set; }

        /// <summary>
        /// This Property represents the Configuration 3 Name.
        /// </summary>
        public string Conf3Name { get; set; }

        /// <summary>
        /// Holds a device's configuration state as typed properties, addressed by the string ids
        /// declared in the constants above. Reads and writes go through GetAttributeValue and
        /// SetAttributeValue.
        /// </summary>
        public DeviceConfigStateParameters(IParameterDescriptor parameterDescriptor, IServicesManager servicesManager)
            : base(parameterDescriptor, servicesManager)
        {
            // The three counters start at DefaultValue (0xFFFF, 65535) and three signatures start
            // as empty strings. DynamicSignature, the names, the stored flags and the state bytes
            // keep their type defaults: null, false and 0.
            this.ResetToDefaultValue();
        }

        /// <summary>
        /// This method is used to get the parameter attribute value.
        /// </summary>
        /// <param name="attributeId">Id of the attribute for which the value is requested.</param>
        /// <returns>Attribute value.</returns>
        public override string GetAttributeValue(string attributeId)
        {
            // Stays null for unknown ids, and also when the matching string property is null. The
            // base class is never consulted.
            string result = null;

            switch (attributeId)
            {
                case DeviceConfigStateParameters.ResetCounter:
                    // Numbers are rendered in decimal, so a counter at its default reads "65535".
                    result = this.ConfigResetCounter.ToString();
                    break;
                case DeviceConfigStateParameters.LoadedCounter:
                    result = this.ConfigLoadedCounter.ToString();
                    break;
                case DeviceConfigStateParameters.SavedCounter:
                    result = this.ConfigSavedCounter.ToString();
                    break;
                case DeviceConfigStateParameters.MultiConfCounter:
                    result = this.MultiConfState.ToString();
                    break;
                case DeviceConfigStateParameters.OemConfCounter:
                    result = this.OEMConfState.ToString();
                    break;
                case DeviceConfigStateParameters.ActiveConfCounter:
                    result = this.ActiveConfNb.ToString();
                    break;
                case DeviceConfigStateParameters.Conf0StoredCounter:
                    // bool.ToString() yields "True" or "False", which bool.Parse in
                    // SetAttributeValue accepts back.
                    result = this.Conf0Stored.ToString();
                    break;
                case DeviceConfigStateParameters.Conf1StoredCounter:
                    result = this.Conf1Stored.ToString();
                    break;
                case DeviceConfigStateParameters.Conf2StoredCounter:
                    result = this.Conf2Stored.ToString();
                    break;
                case DeviceConfigStateParameters.Conf3StoredCounter:
                    result = this.Conf3Stored.ToString();
                    break;
                case DeviceConfigStateParameters.ConfigurationSignature:
                    {
                        // The null check only keeps result at null, so a null property and an
                        // unknown id give the same answer.
                        if (this.ConfigSignature != null)
                        {
                            result = this.ConfigSignature;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.DynamicConfSignature:
                    {
                        if (this.DynamicSignature != null)
                        {
                            result = this.DynamicSignature;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.EmbeddedEthernetSignature:
                    {
                        if (this.EmbeddedEthSignature != null)
                        {
                            result = this.EmbeddedEthSignature;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.OptionEthernetSignature:
                    {
                        if (this.OptionEthSignature != null)
                        {
                            result = this.OptionEthSignature;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.Configuration0Name:
                    {
                        if (this.Conf0Name != null)
                        {
                            result = this.Conf0Name;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.Configuration1Name:
                    {
                        if (this.Conf1Name != null)
                        {
                            result = this.Conf1Name;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.Configuration2Name:
                    {
                        if (this.Conf2Name != null)
                        {
                            result = this.Conf2Name;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.Configuration3Name:
                    {
                        if (this.Conf3Name != null)
                        {
                            result = this.Conf3Name;
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// This method allows user to check if counters are at default value.
        /// </summary>
        /// <returns>True in case if the counters are at their default value.</returns>
        public bool AreCountersAtDefaultValue()
        {
            // True only when all three counters equal DefaultValue. A single counter at any other
            // value, including 0, makes this false.
            if (this.ConfigResetCounter == this.DefaultValue && this.ConfigLoadedCounter == this.DefaultValue && this.ConfigSavedCounter == this.DefaultValue)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method allows the three nv counters to be reset to default value.
        /// </summary>
        public void ResetCountersToDefaultValue()
        {
            // Touches only the three counters. Signatures, names, flags and state bytes are left
            // unchanged.
            this.ConfigLoadedCounter = this.DefaultValue;
            this.ConfigResetCounter = this.DefaultValue;
            this.ConfigSavedCounter = this.DefaultValue;
        }

        /// <summary>
        /// Does what ResetCountersToDefaultValue does, and also empties three of the signatures.
        /// DynamicSignature, the names, the stored flags, the state bytes and IsModifiedFromDefault
        /// are left unchanged.
        /// </summary>
        public void ResetToDefaultValue()
        {
            this.ConfigLoadedCounter = this.DefaultValue;
            this.ConfigResetCounter = this.DefaultValue;
            this.ConfigSavedCounter = this.DefaultValue;
            // Empty rather than null, so GetAttributeValue returns "" for these right after
            // construction.
            this.ConfigSignature = string.Empty;
            this.EmbeddedEthSignature = string.Empty;
            this.OptionEthSignature = string.Empty;
        }

        /// <summary>
        /// This methods sets the value of an attribute of this class.
        /// </summary>
        /// <param name="attributeId">The attribute that needs to find setter.</param>
        /// <param name="attributeValue">The value that needs to be set on that attribute.</param>
        /// <returns>True if the attribute is found and set otherwise false.</returns>
        public override bool SetAttributeValue(string attributeId, string attributeValue)
        {
            return this.SetAttributeValue(attributeId, attributeValue, true);
        }

        /// <summary>
        /// This methods sets the value of an attribute of this class.
        /// </summary>
        /// <param name="attributeId">The attribute that needs to find setter.</param>
        /// <param name="attributeValue">The value that needs to be set on that attribute.</param>
        /// <param name="persistedValueChanged">True if attribute changes have to be taken into account, false otherwise.</param>
        /// <returns>True if the attribute is found and set otherwise false.</returns>
        public override bool SetAttributeValue(string attributeId, string attributeValue, bool persistedValueChanged)
        {
            // Becomes true only when a stored value actually changes. The exception is
            // OptionEthSignature, which is handled differently further down.
            bool result = false;

            switch (attributeId)
            {
                case DeviceConfigStateParameters.ResetCounter:
                    {
                        // ushort.Parse throws on null, on non-numeric text and on values outside 0
                        // to 65535 (for example "65536"), so a bad value propagates as an
                        // exception instead of returning false.
                        var tempAttributeValue = ushort.Parse(attributeValue);

                        if (tempAttributeValue != this.ConfigResetCounter)
                        {
                            this.ConfigResetCounter = tempAttributeValue;
                            result = true;
                        }

                        // Any non-zero value marks the parameter as modified, including the
                        // default 65535, even when the value did not change. Nothing here resets
                        // the flag to false.
                        if (this.ConfigResetCounter != 0)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;

                case DeviceConfigStateParameters.LoadedCounter:
                    {
                        var tempAttributeValue = ushort.Parse(attributeValue);

                        if (tempAttributeValue != this.ConfigLoadedCounter)
                        {
                            this.ConfigLoadedCounter = tempAttributeValue;
                            result = true;
                        }

                        if (this.ConfigLoadedCounter != 0)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;

                case DeviceConfigStateParameters.SavedCounter:
                    {
                        var tempAttributeValue = ushort.Parse(attributeValue);

                        if (tempAttributeValue != this.ConfigSavedCounter)
                        {
                            this.ConfigSavedCounter = tempAttributeValue;
                            result = true;
                        }

                        if (this.ConfigSavedCounter != 0)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;

                case DeviceConfigStateParameters.MultiConfCounter:
                    {
                        // byte.Parse accepts only 0 to 255 and throws otherwise, for example on
                        // "256".
                        var tempAttributeValue = byte.Parse(attributeValue);

                        if (tempAttributeValue != this.MultiConfState)
                        {
                            this.MultiConfState = tempAttributeValue;
                            result = true;
                        }

                        // Non-zero marks the parameter as modified. Zero leaves the flag exactly
                        // as it already was.
                        if (this.MultiConfState != 0)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;

                case DeviceConfigStateParameters.OemConfCounter:
                    {
                        var tempAttributeValue = byte.Parse(attributeValue);

                        if (tempAttributeValue != this.OEMConfState)
                        {
                            this.OEMConfState = tempAttributeValue;
                            result = true;
                        }

                        if (this.OEMConfState != 0)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;

                case DeviceConfigStateParameters.ActiveConfCounter:
                    {
                        var tempAttributeValue = byte.Parse(attributeValue);

                        if (tempAttributeValue != this.ActiveConfNb)
                        {
                            this.ActiveConfNb = tempAttributeValue;
                            result = true;
                        }

                        if (this.ActiveConfNb != 0)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.Conf0StoredCounter:
                    {
                        // bool.Parse accepts "True" or "False" in any letter case, with
                        // surrounding spaces. It throws on "1", "0" or null.
                        var tempAttributeValue = bool.Parse(attributeValue);

                        if (tempAttributeValue != this.Conf0Stored)
                        {
                            this.Conf0Stored = tempAttributeValue;
                            result = true;
                        }

                        // Only a true flag marks the parameter as modified. Setting a flag to
                        // false never marks it.
                        if (this.Conf0Stored == true)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.Conf1StoredCounter:
                    {
                        var tempAttributeValue = bool.Parse(attributeValue);

                        if (tempAttributeValue != this.Conf1Stored)
                        {
                            this.Conf1Stored = tempAttributeValue;
                            result = true;
                        }

                        if (this.Conf1Stored == true)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.Conf2StoredCounter:
                    {
                        var tempAttributeValue = bool.Parse(attributeValue);

                        if (tempAttributeValue != this.Conf2Stored)
                        {
                            this.Conf2Stored = tempAttributeValue;
                            result = true;
                        }

                        if (this.Conf2Stored == true)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.Conf3StoredCounter:
                    {
                        var tempAttributeValue = bool.Parse(attributeValue);

                        if (tempAttributeValue != this.Conf3Stored)
                        {
                            this.Conf3Stored = tempAttributeValue;
                            result = true;
                        }

                        if (this.Conf3Stored == true)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.ConfigurationSignature:
                    {
                        var tempAttributeValue = attributeValue;
                        // The comparison ignores case, so changing "ab" to "AB" counts as no
                        // change: the old casing is kept and the method returns false.
                        if (!string.Equals(this.ConfigSignature, tempAttributeValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.ConfigSignature = tempAttributeValue;
                            result = true;
                        }

                        // Any non-null value marks the parameter as modified, including an empty
                        // string and an unchanged value.
                        if (this.ConfigSignature != null)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.DynamicConfSignature:
                    {
                        var tempAttributeValue = attributeValue;
                        if (!string.Equals(this.DynamicSignature, tempAttributeValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.DynamicSignature = tempAttributeValue;
                            result = true;
                        }

                        if (this.DynamicSignature != null)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.EmbeddedEthernetSignature:
                    {
                        var tempAttributeValue = attributeValue;
                        if (!string.Equals(this.EmbeddedEthSignature, tempAttributeValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.EmbeddedEthSignature = tempAttributeValue;
                            result = true;
                        }

                        if (this.EmbeddedEthSignature != null)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.OptionEthernetSignature:
                    {
                        var tempAttributeValue = attributeValue;
                        // Assigned without any comparison, so an exact casing is always taken.
                        // Here result is true for any non-null value, even when the value is the
                        // same as before.
                        this.OptionEthSignature = tempAttributeValue;

                        // A null value is still stored, but in that case the method returns false
                        // and the parameter is not marked as modified.
                        if (this.OptionEthSignature != null)
                        {
                            this.IsModifiedFromDefault = true;
                            result = true;
                        }
                    }

                    break;
                case DeviceConfigStateParameters.Configuration0Name:
                    {
                        var tempAttributeValue = attributeValue;
                        if (!string.Equals(this.Conf0Name, tempAttributeValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.Conf0Name = tempAttributeValue;
                            result = true;
                        }
                        // Any non-null name, even an empty one or an unchanged one, marks the
                        // parameter as modified.
                        if (this.Conf0Name != null)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.Configuration1Name:
                    {
                        var tempAttributeValue = attributeValue;
                        if (!string.Equals(this.Conf1Name, tempAttributeValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.Conf1Name = tempAttributeValue;
                            result = true;
                        }
                        if (this.Conf1Name != null)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.Configuration2Name:
                    {
                        var tempAttributeValue = attributeValue;
                        if (!string.Equals(this.Conf2Name, tempAttributeValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.Conf2Name = tempAttributeValue;
                            result = true;
                        }
                        if (this.Conf2Name != null)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }
                    break;
                case DeviceConfigStateParameters.Configuration3Name:
                    {
                        var tempAttributeValue = attributeValue;
                        if (!string.Equals(this.Conf3Name, tempAttributeValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.Conf3Name = tempAttributeValue;
                            result = true;
                        }
                        if (this.Conf3Name != null)
                        {
                            this.IsModifiedFromDefault = true;
                        }
                    }
                    break;
                default:
                    // Ids not handled here are not forwarded to the base class, so they always
                    // return false.
                    result = false;
                    break;
            }

            return result;
        }
    }
}

/*
 * Converts device parameter values between the raw form a parameter interpreter works with and the
 * form shown to the user, and copies drive identification data into configurations. Nearly every
 * public method looks up a configuration's struct_GP in dicoGpByConfId, then uses that entry's
 * ps3Interpreter and its dicoParamMnemoByAttValue map (attribute to mnemo) to decide whether the
 * interpreter or the configuration itself supplies the answer. When no entry exists for a
 * configuration, the conversion methods return their input unchanged, or null, so entries must be
 * registered before values are shown. The identification helpers read the driveIdentParam
 * attributes, write them into configuration parameters, may set obSlotChanged, and switch
 * dtmDeviceBrick's communication frame size from the O1CT value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using System.Windows;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations;
using FortisInterpreter;
using ParametersManager.Architecture;
using ArchitectureLayer.Services;
using CommonParameterTemplates;
using ParametersManager.Valorizations.Attributes.Mixed;
using System.Globalization;
using ParametersManager.Tools;

namespace FortisParametersManager
{
    public partial class FortisParametersManagerBrick : ParametersManagerBrick, IAsynchronousServiceLauncher
    {
        public partial class struct_GP
        {
            /// <summary>
            /// Plain text field on each struct_GP entry. It is filled elsewhere and is not read by
            /// the conversion code in this part of the class.
            /// </summary>
            public string FirmwareVersion;
        };

        /// <summary>
        /// Rebuilds a numeric parameter's allowed range from the interpreter. For min 0, max 100
        /// and possible value keys "0" and "1", the value attribute receives "+[0;100]+{0§1}".
        /// </summary>
        protected virtual void UpdateMixedParameterAttributeRange(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            // Both limits are formatted with the invariant culture, so a decimal separator is
            // always '.' whatever the machine locale.
            string maxValue = ps3Interpreter.GetNumericalParameterMaxValue(sMnemo).ToString(CultureInfo.InvariantCulture);
            string minValue = ps3Interpreter.GetNumericalParameterMinValue(sMnemo).ToString(CultureInfo.InvariantCulture);

            // The range string is applied only when the parameter carries this value attribute;
            // without it the method builds the string and then changes nothing.
            IExtendedAttribute numericalAttribute = parameter.GetAttribute(AttributeValue);

            string newnewNumericalRange = "+[0;255]";
            // The prefix is exactly two characters long. The length test in the loop relies on
            // that, so '§' is placed only between values and never before the first one.
            string newNumericalExcludingValues = "+{";

            if(numericalAttribute != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("+[");
                sb.Append(minValue);
                sb.Append(";");
                sb.Append(maxValue);
                sb.Append("]");
                newnewNumericalRange = sb.ToString();
            }

            // Each key of the interpreter's possible-value dictionary is appended in enumeration
            // order. With no keys, the closing brace below gives "+{}".
            foreach (string possibleValue in ps3Interpreter.GetParameterPossibleValues(sMnemo).Keys)
            {
                if (newNumericalExcludingValues.Length > 2)
                {
                    newNumericalExcludingValues += '§';
                }

                newNumericalExcludingValues += possibleValue;
            }

            newNumericalExcludingValues += "}";

            if (numericalAttribute != null)
            {
                numericalAttribute.UpdateRange(newnewNumericalRange + newNumericalExcludingValues);
            }
        }

        /// <summary>
        /// Enum counterpart of the mixed range update. It sends only the "+{...}" possible-value
        /// list, with no numeric interval, and then signals the change through the range-changed
        /// flag.
        /// </summary>
        protected virtual void UpdateEnumParameterAttributeRange(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            // Mnemos in ignoredEnumMnemosForRangeUpdate keep their current range and are not
            // flagged as changed.
            if (!ignoredEnumMnemosForRangeUpdate.Contains(sMnemo))
            {
                IExtendedAttribute numericalAttribute = parameter.GetAttribute(AttributeValue);

                string newNumericalExcludingValues = "+{";

                foreach (string possibleValue in ps3Interpreter.GetParameterPossibleValues(sMnemo).Keys)
                {
                    if (newNumericalExcludingValues.Length > 2)
                    {
                        newNumericalExcludingValues += '§';
                    }

                    newNumericalExcludingValues += possibleValue;
                }
                newNumericalExcludingValues += "}";

                if (numericalAttribute != null)
                {
                    numericalAttribute.UpdateRange(newNumericalExcludingValues);
                }

                // The as-cast gives null when the attribute is missing or is not a
                // BooleanAttribute. In both cases the notification step is skipped.
                BooleanAttribute enumRangeChangedAttribute = parameter.GetAttribute(RangeChangedAttributeName) as BooleanAttribute;
                if (enumRangeChangedAttribute != null)
                {
                    bool enumRangeChangedValue = enumRangeChangedAttribute.AsBoolean();
                    // Writing the negated value makes every call a real change: false becomes true
                    // and the next call turns it back to false.
                    enumRangeChangedAttribute.ChangeFrom(this, !enumRangeChangedValue, true); // this way every attribute that uses this param will notice the update
                }
            }
        }

        /// <summary>
        /// Returns true only when the text parses as an invariant-culture number and the mnemo is
        /// not listed in isEnumTypeWithNumericDisplay. Enums listed there are never treated as
        /// numeric here, even when their text is digits.
        /// </summary>
        private bool IsNumeric(string valueToTest, string sMnemo)
        {
            bool isNumeric = false;
            if (!this.isEnumTypeWithNumericDisplay.Contains(sMnemo))
            {
                double tempValue = 0;
                // NumberStyles.Number accepts a sign, surrounding whitespace, a '.' decimal point
                // and ',' group separators. "1,234.5" passes, while "1e3" fails because exponents
                // are not allowed.
                isNumeric = double.TryParse(valueToTest, NumberStyles.Number, CultureInfo.InvariantCulture, out tempValue);
            }

            return isNumeric;
        }

        /// <summary>
        /// Turns a stored raw value into its display text. The input comes back unchanged whenever
        /// the attribute is not numeric, has no configuration, has no GP entry, or the raw text is
        /// not an integer.
        /// </summary>
        public string TransformRealValueToDisplayedValue(IAttribute relatedAttribute, string realValue)
        {
            string toReturn = realValue;

            if (relatedAttribute.Parent != null)
            {
                // The parameter is resolved through the helper rather than attribute.Parent. Its
                // Id is then the mnemo passed to IsNumeric for enumerable attributes.
                IParameter relatedParameter = ParametersManager.Tools.ParametersHelper.GetRelatedParameterByAttribute(relatedAttribute);

                if (relatedAttribute is Int16Attribute || relatedAttribute is Int16Attribute ||
                    relatedAttribute is Int32Attribute || relatedAttribute is UInt16Attribute ||
                    relatedAttribute is UInt32Attribute || (relatedAttribute is IEnumerableAttribute && IsNumeric(toReturn, relatedParameter.Id)))
                {
                    // A parameter whose parent is not a configuration cannot be tied to a GP
                    // entry, so no conversion takes place.
                    if (relatedParameter.Parent is IConfiguration)
                    {
                        IConfiguration cfg = (IConfiguration)relatedParameter.Parent;

                        string cfgId = string.Empty;
                        if (cfg != null)
                        {
                            cfgId = cfg.Id;

                            // dicoGpByConfId is keyed by configuration Id. A configuration without
                            // an entry keeps the raw value.
                            if (dicoGpByConfId.ContainsKey(cfgId))
                            {
                                struct_GP gp = dicoGpByConfId[cfgId];

                                // First route: the attribute was registered in the GP's
                                // attribute-to-mnemo map. This lets an attribute stand for a mnemo
                                // other than its own parameter's Id.
                                if (gp.dicoParamMnemoByAttValue.ContainsKey(relatedAttribute))
                                {
                                    IFortisInterpreter ps3Interpreter = gp.ps3Interpreter;
                                    string sMnemo = gp.dicoParamMnemoByAttValue[relatedAttribute];

                                    // A mnemo known to the interpreter is formatted by it. Any
                                    // other mnemo is read back from the configuration's parameter
                                    // of that name.
                                    if (ps3Interpreter.ParameterMnemos.Contains(sMnemo))
                                    {
                                        long lValue = 0;
                                        // NumberStyles.Any lets "1,500" parse as 1500. A value
                                        // that does not parse at all, such as "abc", leaves
                                        // toReturn as the untouched input.
                                        if (long.TryParse(realValue, NumberStyles.Any, CultureInfo.InvariantCulture, out lValue))
                                        {
                                            toReturn = ps3Interpreter.TransformRealValueToDisplayedValue(sMnemo, lValue);
                                        }
                                    }
                                    else
                                    {
                                        // The configuration's parameter of that mnemo supplies the
                                        // attribute with the same Id as the one being converted.
                                        toReturn = cfg.GetParameter(sMnemo).GetAttributeValue(relatedAttribute.Id);
                                    }
                                }
                                else if ((relatedAttribute.Id == "Conf0Value"))
                                {
                                    // Second route: a Conf0Value attribute that is not in the map
                                    // uses its own parent's Id as the mnemo.
                                    IFortisInterpreter ps3Interpreter = gp.ps3Interpreter;
                                    string sMnemo = relatedAttribute.Parent.Id;

                                    if (ps3Interpreter.ParameterMnemos.Contains(sMnemo))
                                    {
                                        // Cas d'un paramètre de la GP
                                        long lValue = 0;
                                        if (long.TryParse(realValue, NumberStyles.Any, CultureInfo.InvariantCulture, out lValue))
                                        {
                                            toReturn = ps3Interpreter.TransformRealValueToDisplayedValue(sMnemo, lValue);
                                        }
                                    }
                                    else
                                    {
                                        // Cas d'un paramètre de la RAM
                                        toReturn = cfg.GetParameter(sMnemo).GetAttributeValue(relatedAttribute.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Inverse of TransformRealValueToDisplayedValue, with the same eligibility checks and
        /// routes. An interpreter value is formatted back to invariant text, while a null input or
        /// an interpreter exception yields null instead of the input.
        /// </summary>
        public string TransformDisplayedValueToRealValue(IAttribute relatedAttribute, string displayedValue)
        {
            string toReturn = displayedValue;

            if (relatedAttribute.Parent != null)
            {
                IParameter relatedParameter = ParametersManager.Tools.ParametersHelper.GetRelatedParameterByAttribute(relatedAttribute);

                if (relatedAttribute is Int16Attribute || relatedAttribute is Int16Attribute ||
                    relatedAttribute is Int32Attribute || relatedAttribute is UInt16Attribute ||
                    relatedAttribute is UInt32Attribute || (relatedAttribute is IEnumerableAttribute && IsNumeric(displayedValue, relatedParameter.Id)))
                {
                    if (relatedParameter.Parent is IConfiguration)
                    {
                        IConfiguration cfg = (IConfiguration)relatedParameter.Parent;

                        string cfgId = string.Empty;
                        if (cfg != null)
                        {
                            cfgId = cfg.Id;

                            if (dicoGpByConfId.ContainsKey(cfgId))
                            {
                                struct_GP gp = dicoGpByConfId[cfgId];

                                // The dictionary may hold null entries. A null entry leaves the
                                // displayed value unchanged.
                                if (gp != null)
                                {
                                    if (gp.dicoParamMnemoByAttValue.ContainsKey(relatedAttribute))
                                    {
                                        IFortisInterpreter ps3Interpreter = gp.ps3Interpreter;
                                        string sMnemo = gp.dicoParamMnemoByAttValue[relatedAttribute];

                                        if (ps3Interpreter.ParameterMnemos.Contains(sMnemo))
                                        {
                                            try
                                            {
                                                // The result is reset to null before the conversion,
                                                // so a null displayed value returns null instead of
                                                // echoing the input.
                                                toReturn = null;

                                                if (displayedValue != null)
                                                {
                                                    // The interpreter's numeric result is turned into
                                                    // invariant text. A real value of 1500 becomes
                                                    // "1500" with no group separator.
                                                    toReturn = Convert.ToString(ps3Interpreter.TransformDisplayedValueToRealValue(sMnemo, displayedValue), CultureInfo.InvariantCulture);
                                                }
                                            }
                                            catch
                                            {
                                                // Any failure inside the interpreter conversion is
                                                // turned into a null result. Callers must treat null
                                                // as "not convertible".
                                                toReturn = null;
                                            }
                                        }
                                        else
                                        {
                                            // For mnemos the interpreter does not know, the
                                            // current stored attribute value is returned in place
                                            // of a conversion.
                                            toReturn = cfg.GetParameter(sMnemo).GetAttributeValue(relatedAttribute.Id);
                                        }
                                    }
                                    else if ((relatedAttribute.Id == "Conf0Value"))
                                    {
                                        // Same Conf0Value route as the real-to-displayed
                                        // direction: the mnemo is the Id of the attribute's own
                                        // parent.
                                        string sMnemo = relatedAttribute.Parent.Id;
                                        IFortisInterpreter ps3Interpreter = gp.ps3Interpreter;

                                        if (ps3Interpreter.ParameterMnemos.Contains(sMnemo))
                                        {
                                            try
                                            {
                                                toReturn = null;

                                                if (displayedValue != null)
                                                {
                                                    // Cas d'un paramètre de la GP
                                                    toReturn = Convert.ToString(ps3Interpreter.TransformDisplayedValueToRealValue(sMnemo, displayedValue), CultureInfo.InvariantCulture);
                                                }
                                            }
                                            catch
                                            {
                                                toReturn = null;
                                            }
                                        }
                                        else
                                        {
                                            // Cas d'un paramètre de la RAM
                                            toReturn = cfg.GetParameter(sMnemo).GetAttributeValue(relatedAttribute.Id);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Returns the interpreter's possible-value dictionary for an enumerable attribute that is
        /// registered in its configuration's GP map, and null in every other case. Callers must
        /// handle null.
        /// </summary>
        public Dictionary<string, int> GetEnumIdsAndPossibleValues(IAttribute attribute)
        {
            Dictionary<string, int> toReturn = null;

            if (attribute.Parent != null)
            {
                IParameter relatedParameter = attribute.Parent as IParameter;

                // The attribute's parent must itself be the parameter, and that parameter must sit
                // directly in a configuration. The helper used by the transform methods is not
                // involved here.
                if (relatedParameter != null && attribute is IEnumerableAttribute && relatedParameter.Parent is IConfiguration)
                {
                    IConfiguration cfg = relatedParameter.Parent as IConfiguration;

                    string cfgId = string.Empty;
                    if (cfg != null)
                    {
                        cfgId = cfg.Id;
                    }

                    if (dicoGpByConfId.ContainsKey(cfgId))
                    {
                        struct_GP gp = dicoGpByConfId[cfgId];

                        // Only attributes registered in the GP map qualify. The Conf0Value
                        // fallback used by the transform methods is not applied here.
                        if (gp != null && gp.dicoParamMnemoByAttValue.ContainsKey(attribute))
                        {
                            IFortisInterpreter ps3Interpreter = gp.ps3Interpreter;
                            string sMnemo = gp.dicoParamMnemoByAttValue[attribute];

                            if (ps3Interpreter.ParameterMnemos.Contains(sMnemo))
                            {
                                toReturn = ps3Interpreter.GetParameterPossibleValues(sMnemo);
                            }
                        }
                    }
                }
            }

            return toReturn;
        }

        public void UpdateSignValue()
        {
        }

        /// <summary>
        /// Copies a unit label onto a DeviceParameter from a unit parameter. The interpreter
        /// supplies the unit id, and dicoUnitParameterById maps that id to the unit parameter.
        /// Parameters of any other type, and unknown unit ids, keep their current UnitLabel.
        /// </summary>
        protected virtual void UpdateParameterUnit(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            DeviceParameter devParam = parameter as DeviceParameter;

            if (devParam != null)
            {
                string paramUnitId = ps3Interpreter.getParameterUnitId(sMnemo);

                if (this.dicoUnitParameterById != null && this.dicoUnitParameterById.ContainsKey(paramUnitId))
                {
                    IParameter paramUnit = this.dicoUnitParameterById[paramUnitId];
                    if (paramUnit != null)
                    {
                        IExtendedAttribute att = paramUnit.GetAttribute(AttributeShortlabel);
                        if (att != null)
                        {
                            // This label is later stripped from the displayed text in
                            // GetPercentageModeValueOfAttribute before the value is parsed.
                            devParam.UnitLabel = att.AsString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the drive identification values for ten mnemos into the given configuration, in
        /// this order. Each call can set obSlotChanged, and the O1CT call also sets the
        /// communication frame size.
        /// </summary>
        private void PretreatConfigurationIdentification(IConfiguration configuration)
        {
            UpdateIdentificationParameter(configuration, "NCV");
            UpdateIdentificationParameter(configuration, "VCAL");
            UpdateIdentificationParameter(configuration, "O1CT");
            UpdateIdentificationParameter(configuration, "O1CG");
            UpdateIdentificationParameter(configuration, "O2CT");
            UpdateIdentificationParameter(configuration, "O2CG");
            UpdateIdentificationParameter(configuration, "O3CT");
            UpdateIdentificationParameter(configuration, "O3CG");
            UpdateIdentificationParameter(configuration, "PWVU");
            // VGP is handled only in this pass; the reference pass below stops at PWVU.
            UpdateIdentificationParameter(configuration, "VGP");
        }

        /// <summary>
        /// Reference pass over the same mnemos minus VGP. The three slot codes take their values
        /// from the active GP interpreter instead of the drive data, and obSlotChanged is never
        /// touched.
        /// </summary>
        private void PreReferenceConfigurationIdentification(IConfiguration configuration)
        {
           
            UpdateRefIdentificationParameter(configuration, "NCV");
            UpdateRefIdentificationParameter(configuration, "VCAL");
            UpdateRefIdentificationParameter(configuration, "O1CT");
            UpdateRefIdentificationParameter(configuration, "O1CG");
            UpdateRefIdentificationParameter(configuration, "O2CT");
            UpdateRefIdentificationParameter(configuration, "O2CG");
            UpdateRefIdentificationParameter(configuration, "O3CT");
            UpdateRefIdentificationParameter(configuration, "O3CG");
            UpdateRefIdentificationParameter(configuration, "PWVU");
          
        }

       // Used to Update Additional parameter in identification parameter window but not part of GDP identification
        private void UpdateAdditionalIdentificationParameter()
        {
            // Works on ramConfiguration, so nothing happens until that configuration exists.
            if ((ramConfiguration) != null)
            {
                // SIZE is attempted without checking that the parameter exists;
                // UpdateIdentificationParameter does nothing when the parameter or its value
                // attribute is missing.
                UpdateIdentificationParameter(ramConfiguration, "SIZE");

                if ((ramConfiguration.GetParameter("OCCT")) != null)
                {
                    UpdateIdentificationParameter(ramConfiguration, "OCCT");
                }

                if ((ramConfiguration.GetParameter("WCAL")) != null)
                {
                    UpdateIdentificationParameter(ramConfiguration, "WCAL");
                }
            }
        }

        /// <summary>
        /// Mise à jour des paramètres d'identification au lancement de l'application
        /// </summary>
        /// <param name="configuration">configuration en cours</param>
        /// <param name="ParamId">identification du paramètre</param>
        private void UpdateRefIdentificationParameter(IConfiguration configuration, string ParamId)
        {
            // Null-conditional access gives null for a missing configuration, parameter or value
            // attribute. Every later step is then skipped.
            IAttribute att = configuration?.GetParameter(ParamId)?.GetAttribute(AttributeValue);

            if (att != null)
            {
                // The three slot codes O1CT, O2CT and O3CT are read from the active GP
                // interpreter. Every other code comes from the drive identification attributes.
                if (ParamId == "O1CT" || ParamId == "O2CT" || ParamId == "O3CT")
                {
                    // The interpreter's current value is cast to ushort before being written into
                    // the attribute.
                    ushort value = (ushort)ActiveGP.ps3Interpreter.GetParameterCurrentValue(ParamId);

                    att.ChangeFrom(this, value, true);
                    
                }
                else
                {
                    // GetIdentificationParameter gives 0 when the Drive_ attribute is absent or
                    // unparsable, so 0 is written in those cases.
                    att.ChangeFrom(this, GetIdentificationParameter("Drive_" + ParamId), true);
                }
            }

            // The frame size decision reads the attribute after it was updated above, so it
            // follows the new O1CT value.
            if ((ParamId == "O1CT") && (att != null) && (dtmDeviceBrick != null))
            {
                // Only the exact text "PNT" selects the reduced communication frame size. Any
                // other text, including an empty one, restores the normal size.
                if (att.AsString() == "PNT")
                {
                    dtmDeviceBrick.ProtocolManager.SetCommunicationFrameSizeReduced(true);
                }
                else
                {
                    dtmDeviceBrick.ProtocolManager.SetCommunicationFrameSizeReduced(false);
                }
            }
        }
        /// <summary>
        /// Mise à jour des paramètres d'identification
        /// </summary>
        /// <param name="configuration">configuration en cours</param>
        /// <param name="paramId">identification du paramètre</param>
        private void UpdateIdentificationParameter(IConfiguration configuration, string paramId)
        {
            // Same lookup chain as the reference pass: a missing configuration, parameter or
            // attribute leaves this method with no effect.
            IAttribute att = configuration?.GetParameter(paramId)?.GetAttribute(AttributeValue);

            if (att != null)
            {
                if (paramId == "O1CT" || paramId == "O2CT" || paramId == "O3CT")
                {
                    // For the three slot codes, the interpreter's current value is compared with
                    // the drive value. For example, interpreter 3 against drive 5 counts as a
                    // changed slot.
                    if (ActiveGP.ps3Interpreter.GetParameterCurrentValue(paramId) != GetIdentificationParameter("Drive_" + paramId))
                    {
                        // obSlotChanged is only ever set to true here, never reset. Once set, it
                        // stays true across the later calls in the same pass.
                        obSlotChanged = true;
                           
                    }
                }
            }

            if (att != null)
            {
                // Unlike the reference pass, every code, including the slot codes, receives the
                // drive value.
                att.ChangeFrom(this, GetIdentificationParameter("Drive_" + paramId), true);
            }

            if ((paramId == "O1CT") && (att != null) && (dtmDeviceBrick != null))
            {
                if (att.AsString() == "PNT")
                {
                    dtmDeviceBrick.ProtocolManager.SetCommunicationFrameSizeReduced(true);
                }
                else
                {
                    dtmDeviceBrick.ProtocolManager.SetCommunicationFrameSizeReduced(false);
                }
            }
        }

        /// <summary>
        /// Récupère une valeur de paramètre d'identification
        /// </summary>
        /// <param name="code">Mnémo du paramètre</param>
        /// <returns>valeur du paramètre</returns>
        private ushort GetIdentificationParameter(string code)
        {
            // Starts at 0, which is the result when the attribute is missing.
            ushort value = 0;

            IAttribute paramDrive = driveIdentParam.GetAttribute(code);

            if (paramDrive != null)
            {
                // ushort.TryParse also sets the value to 0 on failure. "abc" and the out-of-range
                // "70000" therefore both give 0, and the caller cannot tell them apart from a real
                // 0.
                ushort.TryParse(paramDrive.AsString(), out value);
            }

            return value;
        }

        /// <summary>
        /// Retourne les valeurs des paramètre d'identification
        /// </summary>
        private bool RetrieveExtendedValue(out ushort ncvValue, out ushort vcalValue, out ushort SPNValue, out ushort SFE1Value, out ushort SFE2Value, out ushort SFE3Value, out ushort SFE4Value,
                                           out ushort PWVUValue, out ushort C1CTValue, out string ProductNameValue, out ushort sizeValue, out ushort occtValue, out ushort pwtValue, out string FirmwareVersion)
        {
            // Starts true and is ANDed with each parse result. A missing attribute leaves it
            // unchanged, while an attribute whose text fails to parse makes it false.
            bool toReturn = true;

            // Defaults returned for any attribute that is missing. When an attribute is present
            // but unparsable, TryParse overwrites its default with 0.
            ncvValue = 6;
            vcalValue = 4;
            sizeValue = 255;
            SPNValue = 0;
            SFE1Value = 0;
            SFE2Value = 0;
            SFE3Value = 0;
            SFE4Value = 0;
            PWVUValue = 16;
            C1CTValue = 38;
            occtValue = 0;
            ProductNameValue = "INDUST";
            FirmwareVersion = "1.1IEXX";
            pwtValue = 10;

            try
            {
                string Value = null;

                IAttribute paramNcv = driveIdentParam.GetAttribute("Drive_NCV");

                if (paramNcv != null)
                {
                    Value = paramNcv.AsString();
                    // Example: Drive_NCV holding "7" gives ncvValue 7. Holding "x" gives ncvValue
                    // 0 and makes the method return false.
                    toReturn &= ushort.TryParse(Value, out ncvValue);
                }

                IAttribute paramVcal = driveIdentParam.GetAttribute("Drive_VCAL");

                if (paramVcal != null)
                {
                    Value = paramVcal.AsString();
                    toReturn &= ushort.TryParse(Value, out vcalValue);
                }

                IAttribute paramSize = driveIdentParam.GetAttribute("Drive_SIZE");

                if (paramSize != null)
                {
                    Value = paramSize.AsString();
                    toReturn &= ushort.TryParse(Value, out sizeValue);
                    // Besides being returned, the parsed size is stored in SizeParamValue.
                    SizeParamValue = sizeValue;
                }

                // PWVU is first read from drivetempIdentParameter, a different attribute set from
                // the other values.
                IAttribute paramPWVU = drivetempIdentParameter.GetAttribute("Drive_PWVU");

                if (paramPWVU != null)
                {
                    Value = paramPWVU.AsString();
                    toReturn &= ushort.TryParse(Value, out PWVUValue);
                }

                IAttribute paramPWVUTemp = driveIdentParam.GetAttribute("Drive_PWVU");
                if (paramPWVUTemp != null)
                {
                    // Copies the PWVU value read from drivetempIdentParameter (or the default 16)
                    // into driveIdentParam's Drive_PWVU, then parses it back from there. Both sets
                    // end up holding the same PWVU, and the value returned is the one read back.
                    paramPWVUTemp.ChangeFrom(this, PWVUValue, true);
                    Value = paramPWVUTemp.AsString();
                    toReturn &= ushort.TryParse(Value, out PWVUValue);
                }

                // The family name selects the pwt and occt outputs. Names not listed in the switch
                // keep the defaults of 10 and 0, as does a missing attribute.
                IAttribute paramFamily = driveIdentParam.GetAttribute("Drive_Family");
				
				if (paramFamily != null)
				{
					Value = paramFamily.AsString();

					switch (Value)
					{
						case "Standard":
							pwtValue = 10;
							occtValue = 0;
							break;

						case "IP21LHD":
							pwtValue = 10;
							occtValue = 0;
							break;
							
						// Example: "MCECompact" gives pwtValue 11 and occtValue 1.
						case "MCECompact":
							pwtValue = 11;
							occtValue = 1;
							break;
							
						case "MCELHD":
							pwtValue = 13;
							occtValue = 1;
							break;
							
						case "APMStandard":
							pwtValue = 27;
							occtValue = 0;
							break;
							
						case "APMLowHarmonic":
							pwtValue = 28;
							occtValue = 0;
							break;
							
						case "FSP":
							pwtValue = 19;
                            occtValue = 2;
                            break;
                        
                        case "MultiDrive":
                            pwtValue = 20;
                            occtValue = 1;
                            break;
                    }
				}

                // The firmware version is passed on as raw text, so it never affects the boolean
                // result.
                IAttribute paramFirmwareVersion = driveIdentParam.GetAttribute("Drive_VGP");

                if (paramFirmwareVersion != null)
                {
                    Value = paramFirmwareVersion.AsString();
                    FirmwareVersion = Value;
                }

                IAttribute paramC1CT = driveIdentParam.GetAttribute("Drive_C1CT");

                if (paramC1CT != null)
                {
                    Value = paramC1CT.AsString();
                    toReturn &= ushort.TryParse(Value, out C1CTValue);
                }
            }
            catch (Exception e)
            {
                // A failure is rethrown as a new plain Exception that carries only the message
                // text.
                throw new Exception(e.Message);
            }

            return toReturn;
        }

        /// <summary>
        /// Returns the interpreter's raw numbers as invariant text. Parameters the interpreter does
        /// not have fall back to their stored attribute value. The result is null when the
        /// configuration has no GP entry or the attribute id is not one of the four displayed ids
        /// handled here.
        /// </summary>
        public string GetRawValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            string strValue = null;

            if (deviceParameter != null && deviceParameter.Parent is IConfiguration)
            {
                var id = deviceParameter.Parent.Id;

                if (dicoGpByConfId.ContainsKey(id))
                {
                    struct_GP gp = dicoGpByConfId[id];

                    if (gp != null)
                    {
                        // The lookup uses the device parameter's Id as the interpreter mnemo.
                        FortisParameter fortisParam = gp.ps3Interpreter.GetParameter(deviceParameter.Id);
                        if (fortisParam != null)
                        {
                            if (attributeId == "DisplayedValue")
                            {
                                strValue = fortisParam.CurrentValue.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (attributeId == "DisplayedMinValue")
                            {
                                strValue = fortisParam.MinValue.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (attributeId == "DisplayedMaxValue")
                            {
                                strValue = fortisParam.MaxValue.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (attributeId == "DisplayedFactoryValue")
                            {
                                strValue = fortisParam.DefaultValue.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                        else
                        {
                            // Returns directly, so a parameter without an interpreter counterpart
                            // answers from its own attribute for any attribute id.
                            return deviceParameter.GetAttributeValue(attributeId);
                        }
                    }
                }
            }

            return strValue;
        }

        /// <summary>
        /// Gives the text shown while editing. The four displayed ids return the interpreter's
        /// display strings, the value and Conf0Value attributes are converted through the
        /// interpreter, and parameters outside the interpreter return their stored string.
        /// </summary>
        public string GetEditModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            string strValue = null;

            if (deviceParameter != null && deviceParameter.Parent is IConfiguration)
            {
                var id = deviceParameter.Parent.Id;

                if (dicoGpByConfId.ContainsKey(id))
                {
                    struct_GP gp = dicoGpByConfId[id];

                    if (gp != null)
                    {
                        IFortisInterpreter ps3Interpreter = gp.ps3Interpreter;

                        if (ps3Interpreter.ParameterMnemos.Contains(deviceParameter.Id))
                        {
                            if (attributeId == "DisplayedValue")
                            {
                                strValue = ps3Interpreter.GetParameterDisplayedCurrentValue(deviceParameter.Id);
                            }
                            else if (attributeId == "DisplayedConf0Value")
                            {
                                // DisplayedConf0Value is answered with the current value, the same
                                // as DisplayedValue.
                                strValue = ps3Interpreter.GetParameterDisplayedCurrentValue(deviceParameter.Id);
                            }
                            else if (attributeId == "DisplayedMinValue")
                            {
                                strValue = ps3Interpreter.GetParameterDisplayedMinValue(deviceParameter.Id);
                            }
                            else if (attributeId == "DisplayedMaxValue")
                            {
                                strValue = ps3Interpreter.GetParameterDisplayedMaxValue(deviceParameter.Id);
                            }
                            else if (attributeId == "DisplayedFactoryValue")
                            {
                                strValue = ps3Interpreter.GetParameterDisplayedDefaultValue(deviceParameter.Id);
                            }
                            else if (attributeId == AttributeValue)
                            {
                                // Enumerable attributes that are not mixed already hold their
                                // display text. All other attributes go through the interpreter's
                                // numeric formatting below.
                                IExtendedAttribute attr = deviceParameter.GetAttribute(attributeId);

                                // pour un paramètre de la GP dans une RAM ou on doit afficher sa valeur numérique
                                if (attr != null && !(attr is AbstractMixedAttribute) && (attr is IEnumerableAttribute))
                                {
                                    strValue = attr.AsDisplayedValue();
                                }
                                else
                                {
                                    long lValue = 0;
                                    if (attr != null)
                                    {
                                        strValue = attr.AsObject().ToString();
                                    }
                                    // A failed parse leaves lValue at 0, so a missing attribute or
                                    // non-integer text is shown as the interpreter's display of 0.
                                    // Example: an attribute holding 1500 gives "1500", then 1500,
                                    // then the interpreter's display text.
                                    long.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue);

                                    strValue = ps3Interpreter.TransformRealValueToDisplayedValue(deviceParameter.Id, lValue);
                                }
                            }
                            else if (attributeId == "Conf0Value")
                            {
                                // Same handling as the value attribute, applied to the Conf0Value
                                // attribute.
                                IExtendedAttribute attr = deviceParameter.GetAttribute(attributeId);

                                // pour un paramètre de la GP dans une RAM ou on doit afficher sa valeur numérique
                                if (attr != null && !(attr is AbstractMixedAttribute) && (attr is IEnumerableAttribute))
                                {
                                    strValue = attr.AsDisplayedValue();
                                }
                                else
                                {
                                    long lValue = 0;
                                    if (attr != null)
                                    {
                                        strValue = attr.AsObject().ToString();
                                    }
                                    long.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue);

                                    strValue = ps3Interpreter.TransformRealValueToDisplayedValue(deviceParameter.Id, lValue);
                                }
                            }
                        }
                        else
                        {
                            //La récupértion de la valeur dans un paramètre correspondant à une GP doit se faire dans le format "réel": pour les enum, c'est l'index qu'il faut
                            strValue = deviceParameter.GetAttribute(attributeId).AsString();
                        }
                    }
                }
            }

            return strValue;
        }

        /// <summary>
        /// Overload keyed by parameter instead of attribute. It returns the interpreter's real
        /// value as text, or the stored attribute string for parameters the interpreter does not
        /// know.
        /// </summary>
        public string TransformDisplayedValueToRealValue(ICustomParameter deviceParameter, string attributeId, string displayedValue)
        {
            // The result stays null when there is no GP entry or the interpreter has no parameter
            // of this Id. Nullable ToString then returns an empty string, not null.
            long? toReturn = null;
            if (deviceParameter != null && deviceParameter.Parent is IConfiguration)
            {
                var id = deviceParameter.Parent.Id;

                if (dicoGpByConfId.ContainsKey(id))
                {
                    struct_GP gp = dicoGpByConfId[id];

                    if (gp != null)
                    {
                        IFortisInterpreter ps3Interpreter = gp.ps3Interpreter;

                        // Both the mnemo list and GetParameter must know the Id before the
                        // interpreter conversion is attempted.
                        if (ps3Interpreter.ParameterMnemos.Contains(deviceParameter.Id))
                        {
                            if (ps3Interpreter.GetParameter(deviceParameter.Id) != null)
                            {
                                toReturn = ps3Interpreter.TransformDisplayedValueToRealValue(deviceParameter.Id, displayedValue);
                            }
                        }
                        else
                        {
                            return deviceParameter.GetAttribute(attributeId).AsString();
                        }
                    }
                }
            }
            return toReturn.ToString();
        }

        /// <summary>
        /// Expresses the current value as a percentage of the parameter's range, rounded to two
        /// decimals. Example: min -100, max 100 and current 50 give (150*100)/200 = 75. The result
        /// is null when any lookup fails or the range is zero.
        /// </summary>
        public string GetPercentageModeValueOfAttribute(ICustomParameter customParameter, string attributeId)
        {
            string strValue = null;
            DeviceParameter deviceParameter = customParameter as DeviceParameter;
            if (deviceParameter != null && deviceParameter.Parent is IConfiguration)
            {
                var id = deviceParameter.Parent.Id;

                if (dicoGpByConfId.ContainsKey(id))
                {
                    struct_GP gp = dicoGpByConfId[id];

                    if (gp != null)
                    {
                        FortisParameter fortisParam = gp.ps3Interpreter.GetParameter(deviceParameter.Id);
                        if (fortisParam != null)
                        {
                            long minVal = fortisParam.MinValue;
                            long maxVal = fortisParam.MaxValue;
                            // The displayed text may carry the unit label set by
                            // UpdateParameterUnit. The label is removed so the rest can be
                            // converted to a real value.
                            string strCurVal = deviceParameter.DisplayedValue;
                            if (!string.IsNullOrEmpty(deviceParameter.UnitLabel))
                            {
                                strCurVal = strCurVal.Replace(deviceParameter.UnitLabel, string.Empty);
                            }

                            long curVal;
                            // An empty result from the overload fails this parse, so no percentage
                            // is produced.
                            if (long.TryParse(this.TransformDisplayedValueToRealValue(deviceParameter, attributeId, strCurVal), out curVal)) 
                            {
                                // For FRH and RFR the range runs from 0 to the absolute maximum,
                                // and the current value is taken as its absolute value. Example:
                                // max 500 and current -250 give 250*100/500 = 50.
                                if ((deviceParameter.Id.Equals("FRH") || deviceParameter.Id.Equals("RFR")))
                                {
                                    minVal = 0;
                                    if (Math.Sign(maxVal) == -1)
                                    {
                                        maxVal = -1 * maxVal;
                                    }

                                    if (Math.Sign(curVal) == -1)
                                    {
                                        curVal = -1 * curVal;
                                    }
                                }

                                long maxValMinVal = maxVal - minVal;
                                long curvalMinval = curVal - minVal;
                                // A zero-width range is skipped so there is no division by zero.
                                // strValue then stays null.
                                if (maxValMinVal != 0)
                                {
                                    double percentage = (((double)((curvalMinval) * 100)) / ((double)maxValMinVal));
                                    // Rounding to two places turns 33.3333 into 33.33, which is
                                    // then written with the invariant '.' separator.
                                    percentage = Math.Round(percentage, 2);
                                    strValue = percentage.ToString(CultureInfo.InvariantCulture);
                                }
                            }
                        }
                    }
                }
            }
            return strValue;
        }

        /// <summary>
        /// Nothing is done until systemDevice is set.
        /// </summary>
        public virtual void UpdateReadOnlyPropertyOfParameters()
        {
            if (systemDevice != null)
            {
                bool motorRunStatus = this.motorRunStatusAttribute.AsBoolean();
                bool currentInjectionStatus = this.currentInjectionStatusAttribute.AsBoolean();

                // Gating off is active when the motor runs or current injection is on. The cached
                // flag changes only on a transition, for example when the motor stops while
                // injection is still on the flag stays true.
                if (gatingOffActivated != (motorRunStatus | currentInjectionStatus))
                {
                    gatingOffActivated = (motorRunStatus | currentInjectionStatus);

                    foreach (IParameter param in ramConfiguration.GetParameters())
                    {
                    }
                }
            }
        }

    }
}

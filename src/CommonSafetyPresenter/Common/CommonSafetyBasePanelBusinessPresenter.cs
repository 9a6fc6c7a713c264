/*
 * Shows safety parameters from the DeviceParameters model's SafetyParameters configuration in
 * sketch-view controls, converting between the stored raw integer and the text the user sees. When
 * a parameter's ParameterDecimalPlaces attribute persists the text "0,1", display and edit values
 * are the raw value times 0.1, and written values are multiplied by 10; otherwise values pass
 * through unchanged. Increment and decrement step the stored raw Value by one within MinValue and
 * MaxValue. WriteEditModeValue range-checks numeric input before writing. All attributes are read
 * through GetAttributeOfParameterFromRam by parameter id and attribute id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CommonDtmShared.Common;
using CommonSafetyPresenter.Common;
using CommonDtmPresenter.Common;
using CommonParameterTemplates;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;

namespace CommonSafetyPresenter.Common
{
    public class CommonSafetyBasePanelBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        #region Fields

        /// <summary>
        /// Appended to kernel.DomainId to form the element path of the parameters-manager brick
        /// that holds the DeviceParameters model.
        /// </summary>
        protected const string SafetyDeviceParametersModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Filled in Initialize and dereferenced by InitializeLinkedConfiguration.
        /// </summary>
        IModel _safetydeviceParametersModel;

        #endregion

        #region SketchViewCommonBusinessPresenter implementation

        public override bool Initialize(Dictionary<string, SketchviewControlInfo> controlsInfo)
        {
            bool succeeded = false;
            ParametersManagerBrick ParametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SafetyDeviceParametersModelPath);
            // The model is fetched before base.Initialize so the field is already set whenever
            // InitializeLinkedConfiguration reads it.
            _safetydeviceParametersModel = ParametersManagerBrick.GetModel("DeviceParameters");

            succeeded = base.Initialize(controlsInfo);
            return succeeded;
        }

        protected override void InitializeLinkedConfiguration()
        {
            LinkedConfiguration = _safetydeviceParametersModel.GetConfiguration("SafetyParameters");
        }

        /// <summary>
        /// Steps from the stored Value, not from currentValue, which only has to be non-empty. For
        /// example, stored 49 with MaxValue 50 and decimal places "0,1" writes raw "50" and returns
        /// "5.0"; stored 50 leaves the attribute unchanged and returns currentValue.
        /// </summary>
        public override object GetIncrementedEditModeValue(string parameterId, string currentValue)
        {
            string newValue = currentValue;

            IAttribute valueAttribute = GetAttributeOfParameterFromRam(parameterId, "Value");
            IAttribute minValAttribute = GetAttributeOfParameterFromRam(parameterId, "MinValue");
            IAttribute maxValueAttribute = GetAttributeOfParameterFromRam(parameterId, "MaxValue");

            if (!String.IsNullOrEmpty(currentValue) && valueAttribute != null && minValAttribute != null && maxValueAttribute != null)
            {
                string strValue = valueAttribute.AsObject().ToString();
                Int64 value;
                // Text that does not parse as Int64 leaves the value at 0.
                Int64.TryParse(strValue, out value);
                string strMinVal = minValAttribute.AsObject().ToString();
                Int64 minValue;
                Int64.TryParse(strMinVal, out minValue);
                string strMaxValue = maxValueAttribute.AsObject().ToString();
                Int64 maxValue;
                Int64.TryParse(strMaxValue, out maxValue);
                Int64 incr = 1;

                Int64 addResult = value + incr;

                // Only the upper bound is checked here; MinValue must exist for the step to run,
                // but it does not limit it.
                if (addResult <= maxValue)
                {
                    valueAttribute.ChangeFrom(this, addResult.ToString(CultureInfo.InvariantCulture)); 
                    newValue = GetScaledEditValue(parameterId, addResult);
                }

            }
            return newValue;
        }

        /// <summary>
        /// Mirrors the increment: stored 1 with MinValue 0 writes raw 0 and returns its scaled
        /// text, while stored 0 leaves everything as is and returns currentValue.
        /// </summary>
        public override object GetDecrementedEditModeValue(string parameterId, string currentValue)
        {
            string newValue = currentValue;
            IAttribute valueAttribute = GetAttributeOfParameterFromRam(parameterId, "Value");
            IAttribute minValAttribute = GetAttributeOfParameterFromRam(parameterId, "MinValue");
            IAttribute maxValueAttribute = GetAttributeOfParameterFromRam(parameterId, "MaxValue");

            if (!String.IsNullOrEmpty(currentValue) && valueAttribute != null && minValAttribute != null && maxValueAttribute != null)
            {

                string strValue = valueAttribute.AsObject().ToString();
                Int64 value;
                Int64.TryParse(strValue, out value);
                string strMinVal = minValAttribute.AsObject().ToString();
                Int64 minValue;
                Int64.TryParse(strMinVal, out minValue);
                string strMaxValue = maxValueAttribute.AsObject().ToString();
                Int64 maxValue;
                Int64.TryParse(strMaxValue, out maxValue);
                Int64 incr = 1;
                Int64 addResult = value - incr;
                
                if (addResult >= minValue)
                {
                    valueAttribute.ChangeFrom(this, addResult.ToString(CultureInfo.InvariantCulture));
                    newValue = GetScaledEditValue(parameterId, addResult);
                }

            }
            return newValue;
        }

        /// <summary>
        /// Turns a raw integer into edit text: with "0,1", raw 125 becomes "12.5"; with any other
        /// setting, or no setting, it becomes "125".
        /// </summary>
        private string GetScaledEditValue(string parameterId, Int64 rawValue)
        {
            IAttribute decimalPlacesAttribute = GetAttributeOfParameterFromRam(parameterId, "ParameterDecimalPlaces");
            if (decimalPlacesAttribute != null && "0,1".Equals(decimalPlacesAttribute.PersistedValueAsString()))
            {
                return (rawValue * 0.1m).ToString(CultureInfo.InvariantCulture);
            }
            return rawValue.ToString(CultureInfo.InvariantCulture);
        }

        #region WriteEditModeValue

        /// <summary>
        /// Returns the display value read fresh from the parameter, so a value rejected by the
        /// range check shows as the unchanged stored value. Returns null for empty input or a
        /// parameter without a Value attribute.
        /// </summary>
        public override object WriteEditModeValue(SketchviewControlInfo controlInfo, bool forceWrite, bool isWritable)
        {
            string value = Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture);
            string paramId = controlInfo.ParameterCode;

            IAttribute valueAttribute = GetAttributeOfParameterFromRam(paramId, "Value");
            IAttribute minValAttribute = GetAttributeOfParameterFromRam(paramId, "MinValue");
            IAttribute maxValueAttribute = GetAttributeOfParameterFromRam(paramId, "MaxValue");

            if (!String.IsNullOrEmpty(value) && valueAttribute != null)
            {
                string valWithoutUnit;
                // For mixed attributes the unit is stripped only when the remaining text parses as
                // a decimal; otherwise the whole text is kept.
                if (valueAttribute is AbstractMixedAttribute)
                {
                    string numberText = Utilities.GetValueWithoutUnit(value);
                    decimal parsedNumber;
                    valWithoutUnit = decimal.TryParse(numberText, out parsedNumber)? numberText : value;
                }
                else
                {
                    valWithoutUnit = Utilities.GetValueWithoutUnit(value);
                }

                // Numeric controls are converted to raw and range-checked; other controls hand the
                // original text, unit included, to ChangeFromDisplayedString.
                if (controlInfo.ValueControlType == ValueControlType.NumericValueControl)
                {
                    Int64 tempvalue;
                    Int64.TryParse(valWithoutUnit, out tempvalue);

                    // A missing bound falls back to the full Int64 range, so only the bound that
                    // exists applies.
                    string strMinValue = minValAttribute != null ? minValAttribute.AsObject().ToString() : Int64.MinValue.ToString();
                    Int64 minValue;
                    Int64.TryParse(strMinValue, out minValue);

                    string strMaxValue = maxValueAttribute != null ? maxValueAttribute.AsObject().ToString() : Int64.MaxValue.ToString();
                    Int64 maxValue;
                    Int64.TryParse(strMaxValue, out maxValue);

                    // For example, edit text "12.5" with decimal places "0,1" becomes raw "125.0",
                    // which is written only if 125.0 lies within MinValue and MaxValue, both
                    // inclusive.
                    string persistedrawvalue = GetRawValueFromEditModeValue(valWithoutUnit, paramId);

                    decimal valueToChange;
                    decimal.TryParse(persistedrawvalue, out valueToChange);
                    if (valueToChange >= minValue && valueToChange <= maxValue)
                    {
                        valueAttribute.ChangeFromString(this, persistedrawvalue, true);
                    }
                }
                else
                {
                    valueAttribute.ChangeFromDisplayedString(this, value, true);
                }

                return GetDisplayModeValue(paramId, "Value");
            }
            return null;
        }

        /// <summary>
        /// Inverts the display scaling: with "0,1" the invariant-culture decimal is multiplied by
        /// 10. Unparsable text, a missing setting or any other setting returns displayValue
        /// unchanged.
        /// </summary>
        protected override string GetRawValueFromEditModeValue(string displayValue, string parameterId)
        {
            string rawValue = displayValue;

            IAttribute valueDecimalPlacesAttribute = GetAttributeOfParameterFromRam(parameterId, "ParameterDecimalPlaces");
            decimal furtherCalculatedRawvalue;
            if (!string.IsNullOrEmpty(displayValue) && valueDecimalPlacesAttribute != null
                && decimal.TryParse(displayValue, NumberStyles.Number, CultureInfo.InvariantCulture, out furtherCalculatedRawvalue))
            {
                string valueDecimalPlacesString = valueDecimalPlacesAttribute.PersistedValueAsString();

                if ("0,1".Equals(valueDecimalPlacesString))
                {
                    furtherCalculatedRawvalue = furtherCalculatedRawvalue * 10m;
                    rawValue = furtherCalculatedRawvalue.ToString(CultureInfo.InvariantCulture);
                }
            }
            return rawValue;
        }

        #endregion

        protected override void GetParameterMinMaxValues(SketchviewControlInfo sketchviewControlInfo, DeviceParameter deviceParameter)
        {
            string parameterId = sketchviewControlInfo.ParameterCode;

            // Bounds get the same scaling and unit suffix as the value. For example, raw 0 and
            // 1000 with "0,1" and unit V appear as "0.0 V" and "100.0 V".
            sketchviewControlInfo.MinValue = GetDisplayModeValue(parameterId, "MinValue");
            sketchviewControlInfo.MaxValue = GetDisplayModeValue(parameterId, "MaxValue");
        }

        /// <summary>
        /// Starts from the attribute's displayed text. Only text that parses as a decimal is scaled
        /// and gets the unit appended; non-numeric text is returned bare, and a missing attribute
        /// gives an empty string.
        /// </summary>
        public override string GetDisplayModeValue(string parameterId, string attributeId)
        {
            string variableValue = string.Empty;
            IAttribute valueAttribute = GetAttributeOfParameterFromRam(parameterId, attributeId);

            IAttribute parameterUnitAttribute = GetAttributeOfParameterFromRam(parameterId, "ParameterUnit");
            IAttribute valueDecimalPlacesAttribute = GetAttributeOfParameterFromRam(parameterId, "ParameterDecimalPlaces");

            if (valueAttribute != null)
            {
                variableValue = valueAttribute.AsDisplayedValue();
                decimal tempvalue;
                if (decimal.TryParse(variableValue, out tempvalue))
                {
                    if (valueDecimalPlacesAttribute != null)
                    {
                        string valueDecimalPlacesString = valueDecimalPlacesAttribute.PersistedValueAsString();

                        if ("0,1".Equals(valueDecimalPlacesString))
                        {
                            tempvalue = tempvalue * 0.1m;
                            variableValue = tempvalue.ToString(CultureInfo.InvariantCulture);
                        }
                    }


                    if (parameterUnitAttribute != null)
                    {
                        variableValue = variableValue + " " + parameterUnitAttribute.AsDisplayedValue();
                    }
                }
            }
            return variableValue;
        }

        public override object GetEditModeValue(SketchviewControlInfo controlInfo)
        {
            if (controlInfo == null)
            {
                return null;
            }
            // The base value is scaled by 0.1 for "0,1" but, unlike GetDisplayModeValue, gets no
            // unit appended.
            object editOrRawModeValue = base.GetEditModeValue(controlInfo);
            IAttribute valueDecimalPlacesAttribute = GetAttributeOfParameterFromRam(controlInfo.ParameterCode, "ParameterDecimalPlaces");
            decimal calculatedRawvalue;
            if (decimal.TryParse(editOrRawModeValue.ToString(), out calculatedRawvalue) && valueDecimalPlacesAttribute != null)
            {
                string valueDecimalPlacesString = valueDecimalPlacesAttribute.PersistedValueAsString();

                if ("0,1".Equals(valueDecimalPlacesString))
                {
                    calculatedRawvalue = calculatedRawvalue * 0.1m;
                    editOrRawModeValue = calculatedRawvalue.ToString(CultureInfo.InvariantCulture);
                }
            }

            return editOrRawModeValue;
        }

        #endregion
    } 
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security.Cryptography;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ParametersManager.Architecture;
using ParametersManager.Tools;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Objects;
using ParametersManager.Services;
using ParametersManager.Descriptors;
using ParametersManager.Descriptors.DataTypes;
using GUILibraryInterfaces.DataObjects.Common;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ServiceManager = ArchitectureLayer.Services.ServicesManager;
using CPM = CommonParametersManager;
using FPM = FortisParametersManager;
using System.Reflection;
using KT = KernelInterfaces.Techno;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using BriraTix.Properties;

namespace BriraTix.Common
{
    /// <summary>
    /// Customer specific Parameter Manager Services implementation
    /// </summary>
    public class FortisParametersManagerServices : ParametersManagerServices
    {
        #region "private variables"
        private const string PropertyModifiedfs = "ModifiedFS";
        private const string PropertyModifiedcv = "ModifiedCV";
        private const string PropertyModifiedex = "ModifiedEx";
        private const string ProcessParameterModifiedAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ProcessParameterModified";
        private readonly List<string> _ethernetList = new List<string>();
        private const string MOTOR_RUNNING = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
        private const string DCINJECTION_RUNNING = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value";
        private const string AUTOTUNE_RUNNING = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#Running|ATB#value";
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        private const string DynamicSignPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DynamicSign";
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        private const string DIRECT_MODE = "DIRECT_MODE";
        private const string BLOCKED_MODE = "BLOCKED_MODE";
        private const string WRITE_SYNCHRONIZED_PARAMETERS_SERVICE_ID = "WriteSynchronizedParameters";
        const string DriveFirmware = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";

        //Advanced for MS2 Screen
        private List<string> advancedConfigGroup = new List<string>();
        private List<string> basicConfigGroup = new List<string>();

        // Ethernet
        private IGroup ethernetGroup = null;

        private IAttribute motorRunning = null;
        private IAttribute dcInjection = null;
        private IAttribute autotuneRunning = null;
        private CPM.IDtmParametersManagerPort _mPs3PmPort = null;
        private DeviceBrick systemDeviceBrick = null;
        private IAttribute processParameterModAttr = null;
        private IParametersManagerPort devicePm = null;
        private CommonParameterTemplates.DeviceConfigStateParameters configStateParameter = null;
        private IModel deviceParameterModel = null;
        private IAttribute driveFirmwareAttribute = null;
        private DeviceBrick dtmDeviceBrick = null;
        private bool processParametersHaveChanged;
        private List<IAttribute> listofModifiedAttributesBeforeAction = null;
        private const string ON_PARAMETER_CHANGED_ROOT = "<OnParameterChanged/>";
        #endregion


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceOwner">[in] The reference to the service which uses this service.</param>
        public FortisParametersManagerServices(IServiceOwner serviceOwner)
            : base(serviceOwner)
        {
            // systemDeviceBrick stays null if the owner is not a DeviceBrick; several methods
            // below dereference it without a check.
            systemDeviceBrick = serviceOwner as DeviceBrick;
        }


        #region "override method"
        /// <summary>
        /// Trigger the "execute" actions.
        /// </summary>
        /// <param name="arguments">[in] The arguments of the service.</param>
        /// <returns>The result of the actions.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            bool updateDynamicSignat = false;
            PMServicesType serviceId = default(PMServicesType);

            if ((arguments != null) && (arguments.Length > 0))
            {
                // Get the service id parameter
                if (arguments[0] is PMServicesType)
                {
                    serviceId = (PMServicesType)arguments[0];
                }
                else if ((arguments[0] is int) && (Enum.IsDefined(typeof(PMServicesType), arguments[0])))
                {
                    serviceId = (PMServicesType)arguments[0];
                }
            }
            
            // Manage specific services
            if (arguments != null && serviceId == PMServicesType.Invalid && arguments.Length > 2 && arguments[1].ToString().Equals("UpdateSignatureFlag"))
            {
                // fill the get parameter value            
                updateDynamicSignat = (bool)arguments[2];

                // update your local dataset
                UpdateDynamicSignFlag(updateDynamicSignat);

                // fill the return parameters
                return new object[0];
            }
            
            if (arguments != null && serviceId == PMServicesType.Invalid && arguments.Length > 1 && arguments[1].ToString().Equals("GetSignatureFlag"))
            {
                // Get Dynamic signature value             
                bool dynSign = GetDynamicSignFlag();
                return new object[] { dynSign };
            }
            
            return base.DoExecute(arguments);
        }


        /// <summary>
        /// To update Dynamis sign flag
        /// </summary>
        /// <param name="value">value to set</param>
        private void UpdateDynamicSignFlag(bool value)
        {
            // The dynamic signature lives in the system device extra-data model, not in the drive
            // model; the element lookup assumes that module exists.
            IParametersManagerPort pmPort = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format("FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel")).parameterManagerPort;
            if (pmPort != null)
            {
                pmPort.GetAttribute(DynamicSignPath).ChangeFrom(this, value, true);
            }
        }

        /// <summary>
        /// To get dynamic sign flag
        /// </summary>
        /// <returns>returns the dynamic sign value</returns>
        private bool GetDynamicSignFlag()
        {
            bool flag = false;
            IParametersManagerPort pmPort = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format("FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel")).parameterManagerPort;
            if (pmPort != null)
            {
                flag = pmPort.GetAttribute(DynamicSignPath).AsBoolean();
            }
            return flag;
        }

        /// <summary>
        /// Return the "raw" value of one attribute of an element.
        /// </summary>
        /// <param name="deviceParameter">[in] The device parameter</param>
        /// <param name="attributeId">[in] the id of the attribute</param>
        /// <returns>The value of the attribute in "string" format.</returns>
        protected override string GetRawValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            string valueAsString = null;

            if (FortisPmPort != null)
            {
                valueAsString = FortisPmPort.GetRawValueOfAttribute(deviceParameter, attributeId);
            }
            return valueAsString;
        }


        /// <summary>
        /// Transform the real value of the attribute in displayed value.
        /// </summary>
        /// <param name="relatedAttribute">[in] the concerned Attribute</param>
        /// <returns>the Displayed value</returns>
        /// <remarks>Compared to the classical method, this method convert real value into displayed value.</remarks>
        protected override string GetDisplayModeValueOfAttribute(IAttribute relatedAttribute)
        {
            string displayedValueAsString = base.GetDisplayModeValueOfAttribute(relatedAttribute);
            if (FortisPmPort != null)
            {
                displayedValueAsString = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, displayedValueAsString);
                // The unit label is appended only to the value-like attributes listed here,
                // separated by a single space, e.g. "50" with unit "Hz" becomes "50 Hz".
                if (relatedAttribute.Id == "Value" || relatedAttribute.Id == "DisplayedValue" || relatedAttribute.Id == "DisplayedFactoryValue" || relatedAttribute.Id == "DisplayedMinValue" || relatedAttribute.Id == "DisplayedMaxValue" || relatedAttribute.Id == "Conf0Value" || relatedAttribute.Id == "DisplayedConf0Value")
                {
                    if (CheckIfUnitIsApplicableForTheValue(relatedAttribute))
                    {
                        CommonParameterTemplates.DeviceParameter devParameter = relatedAttribute.Parent as CommonParameterTemplates.DeviceParameter;
                        if (devParameter != null)
                        {
                            if (!string.IsNullOrEmpty(devParameter.UnitLabel))
                            {
                                displayedValueAsString = displayedValueAsString + " " + devParameter.UnitLabel;
                            }
                        }
                    }
                }
            }

            return displayedValueAsString;
        }

        /// <summary>
        /// Check if Unit is applicable to the value
        /// </summary>
        /// <param name="valueAttribute">value attribute</param>
        /// <returns>returns condition</returns>
        private bool CheckIfUnitIsApplicableForTheValue(IAttribute valueAttribute)
        {
            bool isUnitAppliedToThisValue = true;
            // For mixed attributes the unit is appended only when the value parses as an integer,
            // so enumerated text values are shown without a unit. Example: "50" gets a unit, "Off"
            // does not.
            if (valueAttribute != null && valueAttribute is ParametersManager.Valorizations.Attributes.Mixed.AbstractMixedAttribute)
            {
                long result;
                isUnitAppliedToThisValue = long.TryParse(valueAttribute.AsString(), out result);
            }
            return isUnitAppliedToThisValue;
        }

        /// <summary>
        /// Return the "Display mode" value of one attribute of an element.
        /// </summary>
        /// <param name="deviceParameter">[in] The device parameter</param>
        /// <param name="attributeId">[in] the id of the attribute</param>
        /// <returns>The value of the attribute in "string" format.<c>null</c> if an error occurred (in this case, a try catch surround the instruction).</returns>
        protected override string GetDisplayModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            string valueAsString = null;

            if (deviceParameter != null)
            {
                valueAsString = deviceParameter.GetAttributeValue(attributeId);
            }

            return valueAsString;
        }


        /// <summary>
        /// Return the "edit mode" value of the attribute.
        /// </summary>
        /// <param name="relatedAttribute">[in] the concerned attribute</param> 
        /// <returns>The value transform into the new unit.</returns>
        protected override string GetEditModeValueOfAttribute(IAttribute relatedAttribute)
        {
            string newValueAsString = base.GetEditModeValueOfAttribute(relatedAttribute);

            if (FortisPmPort != null)
            {
                newValueAsString = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, newValueAsString);
            }

            return newValueAsString;
        }
        /// <summary>
        /// Return the "Edit mode" value of one attribute of an element.
        /// </summary>
        /// <remarks>This value corresponds to the value mode allowing to modify the value without having problems with the separator.
        /// This "Edit mode" value is the transformation of the real value (decimal separator = "Dot and displayed with the current unit.</remarks>
        /// <param name="deviceParameter">[in] The device parameter</param>
        /// <param name="attributeId">[in] the id of the attribute</param>
        /// <returns>The "edit mode" value of the attribute.<c>null</c> if an error occurred (in this case, a try catch surround the instruction).</returns>
        protected override string GetEditModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            string valueAsString = null;
            if (FortisPmPort != null)
            {
                valueAsString = FortisPmPort.GetEditModeValueOfAttribute(deviceParameter, attributeId);
            }

            return valueAsString;
        }


        /// <summary>
        /// Return the value incremented according to the step.
        /// </summary>
        /// <remarks>The real value incremented is computed and the value incremented is returned into the "edit mode" value.</remarks>
        /// <param name="relatedAttribute">[in] The concerned attribute</param>
        /// <param name="oldEditModeValue">[in] The editMode value to increment</param>
        /// <returns>the value incremented in "edit mode value".<c>null</c> can be returned, in this case, there is no modification.</returns>
        protected override string GetEditModeIncrementedValue(IAttribute relatedAttribute, string oldEditModeValue)
        {
            // Should never returns "null"
            string incrementedValue = oldEditModeValue;

            if (FortisPmPort != null)
            {
                string realValue = FortisPmPort.TransformDisplayedValueToRealValue(relatedAttribute, oldEditModeValue);

                if (realValue != null)
                {
                    // Conf0Value has no step of its own, so the increment uses the step of the
                    // parameter's "Value" attribute; if that attribute is missing, the real value
                    // is converted back unchanged.
                    if (relatedAttribute.Id == "Conf0Value")
                    {
                        ICustomParameter param = relatedAttribute.Parent as ICustomParameter;
                        if (param != null)
                        {
                            IExtendedAttribute attr = param.GetAttribute("Value");
                            if (attr != null)
                            {
                                incrementedValue = base.GetEditModeIncrementedValue(attr, realValue) ?? realValue;
                            }
                        }
                        incrementedValue = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, incrementedValue);
                    }
                    else
                    {
                        // When the base returns null (no step possible), the current real value is
                        // kept so the method never returns null.
                        incrementedValue = base.GetEditModeIncrementedValue(relatedAttribute, realValue) ?? realValue;
                        incrementedValue = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, incrementedValue);
                    }
                }
            }

            return incrementedValue;
        }


        /// <summary>
        /// Return the value decremented according to the step.
        /// </summary>
        /// <remarks>The real value decremented is computed and the value decremented is returned into the "edit mode" value.</remarks>
        /// <param name="relatedAttribute">[in] The Attribute related to value to decrement</param>
        /// <param name="oldEditModeValue">[in] The editMode value to decrement</param>
        /// <returns>The value decremented in "edit mode value".<c>null</c> can be returned, in this case, there is no modification.</returns>
        protected override string GetEditModeDecrementedValue(IAttribute relatedAttribute, string oldEditModeValue)
        {
            // Should never returns "null"
            string decrementedValue = oldEditModeValue;

            if (FortisPmPort != null)
            {
                string realValue = FortisPmPort.TransformDisplayedValueToRealValue(relatedAttribute, oldEditModeValue);
                if (realValue != null)
                {
                    if (relatedAttribute.Id == "Conf0Value")
                    {
                        ICustomParameter param = relatedAttribute.Parent as ICustomParameter;
                        if (param != null)
                        {
                            IExtendedAttribute attr = param.GetAttribute("Value");
                            if (attr != null)
                            {
                                decrementedValue = base.GetEditModeDecrementedValue(attr, realValue) ?? realValue;
                            }
                        }
                        decrementedValue = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, decrementedValue);
                    }
                    else
                    {
                        decrementedValue = base.GetEditModeDecrementedValue(relatedAttribute, realValue) ?? realValue;
                        decrementedValue = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, decrementedValue);
                    }
                }
            }

            return decrementedValue;
        }


        /// <summary>
        /// Check if the incoming value is authorized or not.
        /// </summary>
        /// <param name="relatedAttribute">[in] The attribute containing the min and max value</param>
        /// <param name="editModeValueToCheck">[in] The value to check</param>
        /// <returns>a boolean specifying if the value is in the authorized range (true) or not (false).</returns>
        protected override bool IsValueInRangeOfAttribute(IAttribute relatedAttribute, string editModeValueToCheck)
        {
            bool inRange = false;

            if (FortisPmPort != null)
            {
                // The check runs on the real value; a display value that cannot be converted is
                // reported as out of range.
                editModeValueToCheck = FortisPmPort.TransformDisplayedValueToRealValue(relatedAttribute, editModeValueToCheck);
                if (editModeValueToCheck != null)
                {
                    inRange = base.IsValueInRangeOfAttribute(relatedAttribute, editModeValueToCheck);
                }
            }

            return inRange;
        }


        /// <summary>
        /// Write the transformation of the "newEditModeValue" value in the value and return a boolean specifying if the instruction succeed or not.
        /// </summary>
        /// <remarks> Transform the "newEditModeValue" in real value and write the two values (editMode and real) into the attribute.
        /// Return a boolean specifying if the instruction succeed or not.
        /// <para>In any cases this service must not modify the minimal and maximal values of the parameters.</para></remarks>
        /// <param name="sender">[in] the sender of the message.</param> 
        /// <param name="relatedAttribute">[in] the related attribute</param>
        /// <param name="newEditModeValue">[in] the attribute value in editMode.</param>
        /// <returns><c>true</c> if the transformation succeeded, <c>false</c> in the other cases.</returns>
        protected override bool WriteEditModeValueToAttribute(object sender, IAttribute relatedAttribute, string newEditModeValue)
        {
            bool valueCorrectlyWritten = false;

            if (FortisPmPort != null)
            {
                // Transform the value of type "string" of unitType [editMode Value] into a "Decimal value".
                newEditModeValue = FortisPmPort.TransformDisplayedValueToRealValue(relatedAttribute, newEditModeValue);

                if (newEditModeValue != null)
                {
                    if (relatedAttribute.Id == "Conf0Value")
                    {
                        ICustomParameter param = relatedAttribute.Parent as ICustomParameter;
                        if (param != null)
                        {
                            IExtendedAttribute attr = param.GetAttribute("Value");
                            // Conf0Value is validated against the range of the parameter's "Value"
                            // attribute and is not written if out of range or if the parent is not
                            // a custom parameter.
                            valueCorrectlyWritten = base.IsValueInRangeOfAttribute(attr, newEditModeValue);
                        }

                        if (valueCorrectlyWritten)
                        {
                            valueCorrectlyWritten = base.WriteEditModeValueToAttribute(sender, relatedAttribute, newEditModeValue);
                            string newDisplayedValue = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, newEditModeValue);
                            bool isUnitApplicableForValue = CheckIfUnitIsApplicableForTheValue(relatedAttribute);
                            CommonParameterTemplates.DeviceParameter devParameter = relatedAttribute.Parent as CommonParameterTemplates.DeviceParameter;
                            // Enumerated attributes store their own displayed text in
                            // DisplayedConf0Value; only mixed ones that hold an integer get the
                            // unit suffix.
                            if (relatedAttribute is IEnumerableAttribute && devParameter != null)
                            {
                                string displayedValue = relatedAttribute.AsDisplayedValue();
                                if (relatedAttribute is AbstractMixedAttribute)
                                {
                                    if (isUnitApplicableForValue)
                                    {
                                        displayedValue = displayedValue + " " + devParameter.UnitLabel;
                                    }
                                }
                                devParameter.DisplayedConf0Value = displayedValue;
                            }
                            else if (devParameter != null && isUnitApplicableForValue && !string.IsNullOrEmpty(devParameter.UnitLabel))
                            {
                                devParameter.DisplayedConf0Value = newDisplayedValue + " " + devParameter.UnitLabel;
                            }
                        }
                    }
                    else
                    {
                        valueCorrectlyWritten = base.WriteEditModeValueToAttribute(sender, relatedAttribute, newEditModeValue);
                    }
                }
            }

            return valueCorrectlyWritten;
        }


        /// <summary>
        /// Return the "display mode" value of the type of data and value in parameters.
        /// </summary>
        /// <param name="relatedAttribute">[in] the attribute</param>
        /// <param name="rawValue">[in] is a string value of the type of rawValue .</param>
        /// <returns>The transformation of value into the "display mode" of type of data, or in "Value" if an error.</returns>
        protected override string GetDisplayModeValueFromRawValue(IAttribute relatedAttribute, string rawValue)
        {
            string value = base.GetDisplayModeValueFromRawValue(relatedAttribute, rawValue);

            if (relatedAttribute is IEnumerableAttribute)
            {
                DataType dtd = relatedAttribute.DataType as DataType;
                if (dtd != null)
                {
                    ParametersManager.Valorizations.Attributes.Attribute attr =
                        dtd.InstantiateAttribute("temp", false, relatedAttribute.AsString());
                    attr.UpdateRange(dtd.GetRange());
                    double doubleResult;
                    // A numeric raw value is set directly; otherwise it is interpreted as
                    // displayed text such as an enumeration label.
                    bool isDelimitedValue = Double.TryParse(rawValue, out doubleResult);

                    try
                    {
                        if (isDelimitedValue && relatedAttribute is AbstractMixedAttribute)
                        {
                            attr.ChangeFrom(this, rawValue, true);
                        }
                        else if (isDelimitedValue)
                        {
                            attr.ChangeFrom(this, rawValue, true);
                        }
                        else
                        {
                            attr.ChangeFromDisplayedString(this, rawValue, true);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    rawValue = attr.AsDisplayedValue();
                }
            }
            if (FortisPmPort != null)
            {
                value = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, rawValue);
                CommonParameterTemplates.DeviceParameter devParameter = relatedAttribute.Parent as CommonParameterTemplates.DeviceParameter;
                if (devParameter != null)
                {
                    if (!string.IsNullOrEmpty(devParameter.UnitLabel))
                    {
                        value = value + " " + devParameter.UnitLabel;
                    }
                }
            }

            return value;
        }


        /// <summary>
        /// Return the "edit mode" value of the type of data and value in parameters.
        /// </summary>
        /// <param name="relatedAttribute">[in] the attribute</param>
        /// <param name="rawValue">[in] is a string value of the type of rawValue .</param>
        /// <returns>The transformation of value into the "edit mode" of type of data, or in "Value" if an error.</returns>
        protected override string GetEditModeValueFromRawValue(IAttribute relatedAttribute, string rawValue)
        {
            string value = base.GetEditModeValueFromRawValue(relatedAttribute, rawValue);
            if (FortisPmPort != null)
            {
                value = FortisPmPort.TransformRealValueToDisplayedValue(relatedAttribute, rawValue);
            }

            return value;
        }

        /// <summary>
        /// Return the "rawValue" in the units in relation with the "displayModeValue" of the incoming value corresponding to the id of an attribute or the type of data of the parameter identifie by its id.
        /// </summary>
        /// <param name="relatedAttribute">[in] the attribute</param>
        /// <param name="displayModeValue">[in] the value in "Display mode"</param>
        /// <returns>The transformation of value into the "display mode" of type of data, or in "Value" if an error; <c>null</c> can be returned if ana error occurred, or if the attribute doesn't exist.</returns>
        protected override string GetRawValueFromDisplayModeValue(IAttribute relatedAttribute, string displayModeValue)
        {
            string rawValue = displayModeValue;
            string fromDisplayModeValue = null;
            if (FortisPmPort != null)
            {
                if (relatedAttribute?.Parent is CommonParameterTemplates.DeviceParameter)
                {
                    CommonParameterTemplates.DeviceParameter devParameter = relatedAttribute.Parent as CommonParameterTemplates.DeviceParameter;
                    if (devParameter != null)
                    {
                        if (!string.IsNullOrEmpty(devParameter.UnitLabel))
                        {
                            // Every occurrence of the unit label is removed, and the remaining
                            // spaces are left for the conversion to handle; e.g. "50 Hz" becomes
                            // "50 ".
                            rawValue = displayModeValue.Replace(devParameter.UnitLabel, string.Empty);
                        }
                        fromDisplayModeValue =
                            FortisPmPort.TransformDisplayedValueToRealValue(relatedAttribute, rawValue);
                    }
                }
                else if (relatedAttribute?.Parent is IParameter && relatedAttribute.Parent is IParameter)
                {
                    fromDisplayModeValue =
                           FortisPmPort.TransformDisplayedValueToRealValue(relatedAttribute, rawValue);
                }
            }
            return fromDisplayModeValue;
        }

        /// <summary>
        /// Return the "rawValue" in the units in relation with the "displayModeValue" of the incoming value corresponding to the id of an attribute or the type of data of the parameter identifie by its id.
        /// </summary>
        /// <param name="customParameter">[in] The device parameter</param>
        /// <param name="attributeId">[in] the id of the attribute</param>
        /// <param name="displayModeValue">[in] The display Mode Value to transform.</param>
        /// <returns>The transformation of value into the "display mode" of type of data, or in "Value" if an error; <c>null</c> can be returned if ana error occurred, or if the attribute doesn't exist.</returns>
        protected override string GetRawValueFromDisplayModeValue(ICustomParameter customParameter, string attributeId, string displayModeValue)
        {
            string rawValue = null;
            if (FortisPmPort != null && customParameter is CommonParameterTemplates.DeviceParameter)
            {
                string tempSelectedUnitShortLabel = (customParameter as CommonParameterTemplates.DeviceParameter).UnitLabel;
                if (!string.IsNullOrEmpty(tempSelectedUnitShortLabel))
                {
                    // After removing the unit the value is trimmed, e.g. "50 Hz" becomes "50".
                    displayModeValue = displayModeValue.Replace(tempSelectedUnitShortLabel, string.Empty);
                }
                displayModeValue = displayModeValue.Trim();
                if (FortisPmPort != null)
                {
                    rawValue = FortisPmPort.TransformDisplayedValueToRealValue(customParameter as CommonParameterTemplates.DeviceParameter, attributeId, displayModeValue);
                }
            }
            return rawValue;
        }

        /// <summary>
        /// Return the value in the units in relation with the value of the incoming value corresponding to the id of an attribute or the type of data of the parameter identifie by its id.
        /// </summary>
        /// <param name="deviceParameter">[in] The device parameter</param>
        /// <param name="attributeId">[in] the id of the attribute</param>
        /// <param name="editModeValue">[in] is a string value of the type of data specified by attributeId.</param>
        /// <returns>The transformation of value into the "display mode" of type of data, or in "Value" if an error; <c>null</c> can be returned if ana error occurred, or if the attribute doesn't exist.</returns>
        protected override string GetRawValueFromEditModeValue(ICustomParameter deviceParameter, string attributeId, string editModeValue)
        {
            string rawValue = null;
            if (FortisPmPort != null)
            {
                rawValue = FortisPmPort.TransformDisplayedValueToRealValue(deviceParameter, attributeId, editModeValue);
            }
            return rawValue;
        }

        /// <summary>
        /// Return the value in the units in relation with the value of the incoming value corresponding to the id of an attribute or the type of data of the parameter identifie by its id.
        /// </summary>
        /// <param name="relatedAttribute">[in] the attribute</param>
        /// <param name="editModeValue">[in] The value to transform.</param>
        /// <returns>The transformation of value into the "display mode" of type of data, or in "Value" if an error; <c>null</c> can be returned if ana error occurred, or if the attribute doesn't exist.</returns>
        protected override string GetRawValueFromEditModeValue(IAttribute relatedAttribute, string editModeValue)
        {
            string rawValue = base.GetRawValueFromEditModeValue(relatedAttribute, editModeValue);

            if (FortisPmPort != null)
            {
                rawValue = FortisPmPort.TransformDisplayedValueToRealValue(relatedAttribute, editModeValue);
            }

            return rawValue;
        }


        /// <summary>
        /// Return the percentage value of the parameter
        /// </summary>
        /// <param name="relatedAttribute">[in] the Attribute related to percentage value to return</param>
        /// <returns>the calculated value.It can be <code>null</code> if an error occurs on attribute value.</returns>
        protected override string GetPercentageModeValueOfAttribute(IAttribute relatedAttribute)
        {
            string percentModeValue = null;
            if (relatedAttribute != null)
            {
                // FortisPmPort is not checked for null here, unlike the overload below.
                percentModeValue = FortisPmPort.GetPercentageModeValueOfAttribute(relatedAttribute.Parent as ICustomParameter, relatedAttribute.Id);
            }
            return percentModeValue;
        }

        /// <summary>
        /// Return the percentge mode value of the parameter
        /// </summary>
        /// <param name="parameter">[in] the parameter related of percentage value to return</param>
        /// <param name="attributeId">the attribute Id</param>
        /// <returns>the calculated value.It can be <code>null</code> if an error occurs on attribute value.</returns>
        protected override string GetPercentageModeValueOfAttribute(ICustomParameter parameter, string attributeId)
        {
            string percentModeValue = null;
            if (FortisPmPort != null)
            {
                percentModeValue = FortisPmPort.GetPercentageModeValueOfAttribute(parameter, attributeId);
            }
            return percentModeValue;
        }


        /// <summary>
        /// Return a boolean indicating if circumstances are authorized to apply the changes.
        /// </summary>
        /// <remarks>
        /// This method is called before begining the actions to modify on the attributes in the "applying changes" process.
        /// If the method returns "false", the full "applying changes" process will be cancelled.
        /// </remarks>
        /// <returns>
        /// <c>true</c> if the change is authorized, <c>false</c> in the other cases.
        /// </returns>
        protected override bool OnBeforeApplyActionRequest()
        {
            // The flag is reset before each apply so GetTypeOfDatasetChange and
            // OnAfterApplyActionRequest only react to process parameters modified in this apply.
            processParametersHaveChanged = false;
            // The snapshot of modified attributes is kept in a field because OnApplyActionRequest
            // later compares it with the list after the apply to clear ModifiedCV properties.
            listofModifiedAttributesBeforeAction = GetListOfModifiedParameters();

            foreach (IAttribute modifiedParameter in listofModifiedAttributesBeforeAction)
            {
                if (modifiedParameter.Parent != null && modifiedParameter.Parent.Id != null)
                {
                    string parentID = modifiedParameter.Parent.Id;

                    // The pattern is unanchored, so any parent id containing "P" followed by a
                    // digit 0 or 1 and two more digits matches (P000 to P199, also embedded inside
                    // longer ids).
                    Regex regexObj = new Regex(@"[P][0-1][0-9][0-9]");
                    // Parent.Parent is dereferenced without a null check, so this clause is only
                    // reached safely when the parameter has a grandparent; it is evaluated only
                    // when the earlier id tests fail.
                    if (regexObj.IsMatch(parentID) || parentID.Equals("IOSA") || parentID.Equals("CIO2") ||
                        parentID.Equals("IoScanParameter") || modifiedParameter.Parent.Parent.Id.Equals("IOScanningConfiguration"))
                    {
                        if (processParameterModAttr == null)
                        {
                            processParameterModAttr = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(ProcessParameterModifiedAttributePath);
                        }

                        if (processParameterModAttr != null)
                        {
                            processParameterModAttr.ChangeFrom(this, "true", true);
                            processParametersHaveChanged = true;
                            // One matching process parameter is enough; the loop stops after the
                            // environment flag is set to true.
                            break;
                        }
                    }
                }
            }
            // When no process parameter was modified, the environment flag is explicitly reset to
            // false so a value from a previous apply does not persist.
            if (!processParametersHaveChanged)
            {
                if (processParameterModAttr == null)
                {
                    processParameterModAttr = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(ProcessParameterModifiedAttributePath);
                }

                if (processParameterModAttr != null)
                {
                    processParameterModAttr.ChangeFrom(this, "false", true);
                }
            }
            bool valid = true;
            // With nothing modified, the base validation is skipped and the apply is allowed.
            if (listofModifiedAttributesBeforeAction.Count > 0)
            {
                valid = base.OnBeforeApplyActionRequest();
            }

            return valid;
        }

        /// <summary>
        /// Check whether the apply action is allowed at this moment.
        /// </summary>
        /// <returns>true   --> Allow Apply Action
        /// false  --> Deny Apply Action</returns>
        private bool IsApplyActionAllowed()
        {
            bool ret = true;
            // Restrictions apply only while the motor runs, DC injection is active or autotune is
            // running; when stopped every modification may be applied.
            if (IsDriveInRunMode())
            {
                bool isHardWrite = false;
                List<IAttribute> listOfModifiedAttr = GetListOfModifiedParameters();
                foreach (IAttribute modifiedAttr in listOfModifiedAttr)
                {
                    if (FortisPmPort.GetEthernetBasicList != null && FortisPmPort.GetEthernetBasicList.Contains(modifiedAttr.Parent.Id))
                    {
                        isHardWrite = true;
                        break;
                    }

                    if (FortisPmPort.GetEthernetAdvanceList != null && FortisPmPort.GetEthernetAdvanceList.Contains(modifiedAttr.Parent.Id))
                    {
                        isHardWrite = true;
                        break;
                    }

                    // Any single Ethernet basic, Ethernet advanced or mutable parameter in the
                    // modified list is enough to refuse the whole apply.
                    if (FortisPmPort.IsMutableParameter(modifiedAttr))
                    {
                        isHardWrite = true;
                        break;
                    }
                }
                
                // The apply is refused only when a message can be shown through the function
                // manager; if the brick or function manager is null, the apply proceeds even while
                // running.
                if (systemDeviceBrick != null && systemDeviceBrick.functionManager != null && isHardWrite == true)
                {
                    // Get Culture of FDT
                    CultureInfo cultureWindows = kernel.ServicesManager.GetUICulture();
                    if (cultureWindows != null)
                    {
                        // Resources.Culture is set before reading the strings so the dialog uses
                        // the culture of the hosting frame application rather than the thread
                        // culture.
                        Resources.Culture = cultureWindows;
                    }
                    MsgConf messageConfig = new MsgConf(MsgIco.Warning, MsgStyle.Modal, MsgBt.Ok_btn, Resources.Message_Title_Apply_Action);
                    List<string> messageText = new List<string>() { Resources.Message_ModificationNotAllowed };
                    systemDeviceBrick.functionManager.DisplayMessageDialogBox(messageConfig, messageText);

                    // Deny write
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// <para>It is the implementation for "Apply" bottom click command:
        ///   Apply all modifications to the device memory (Flash / EEprom / Ram)
        ///   If synchro is YES: Modifications must also be applied to the connected device.
        /// </para>
        /// </summary>
        /// <returns>true if the apply succeeds, false otherwise.</returns>
        protected override bool OnApplyActionRequest()
        {
            bool FileChanged = false;

            bool success = false;
            if (IsApplyActionAllowed())
            {
                List<IAttribute> listOfParameters = GetListOfModifiedParameters();
                bool isNameOfDeviceContainsPan = false;

                foreach (IAttribute attr in listOfParameters)
                {
                    // The device name is refreshed at most once per apply, triggered by the first
                    // modified attribute whose parent id contains "PAN".
                    if (!isNameOfDeviceContainsPan && attr.Parent.Id.Contains("PAN"))
                    {
                        UpdateDeviceNameToEnvModel();
                        isNameOfDeviceContainsPan = true;
                    }

                    // Ethernet advanced parameters are applied individually here and mark the
                    // Ethernet file as needing to be rewritten to the drive after the base apply.
                    if (FortisPmPort.GetEthernetAdvanceList != null && FortisPmPort.GetEthernetAdvanceList.Contains(attr.Parent.Id))
                    {
                        FileChanged = true;
                        attr.ApplyChanges();

                        IExtendedAttribute extAttr = attr as IExtendedAttribute;
                        if (extAttr != null)
                        {
                            IAttribute attrModifiedcv;
                            if ((attrModifiedcv = extAttr.GetProperty(PropertyModifiedcv)) != null)
                            {
                                // ModifiedCV is set from the attribute's Modified state after
                                // ApplyChanges, so it reflects the state following the apply.
                                attrModifiedcv.ChangeFrom(this, attr.Modified, true);
                            }
                        }
                    }

                    if (FortisPmPort.GetEthernetDeviceParametersBasicList != null && FortisPmPort.GetEthernetDeviceParametersBasicList.Contains(attr.Parent.Id))
                    {
                        attr.ApplyChanges();
                        IExtendedAttribute extAttr = attr as IExtendedAttribute;
                        IAttribute attrModifiedcv;
                        if (extAttr != null)
                        {
                            if ((attrModifiedcv = extAttr.GetProperty(PropertyModifiedcv)) != null)
                            {
                                attrModifiedcv.ChangeFrom(this, attr.Modified, true);
                            }
                        }
                        IParameter modifiedParameter = attr.Parent as IParameter;
                        if (modifiedParameter != null)
                        {
                            IAttribute attrModifiedPS = modifiedParameter.GetAttribute("ModifiedPS");
                            if (attrModifiedPS != null)
                            {
                                // In direct mode ModifiedPS tracks whether the applied value
                                // differs from the factory value; in other modes it is cleared.
                                if (dtmMode == DIRECT_MODE)
                                {
                                    IAttribute factoryValueAttribute = modifiedParameter.GetAttribute("FactoryValue");
                                    if (factoryValueAttribute != null)
                                    {
                                        bool isDifferentFromFactoryValue = IsDifferentFromFactoryValue(factoryValueAttribute, attr.AsDisplayedValue());
                                        attrModifiedPS.ChangeFrom(this, isDifferentFromFactoryValue, true);
                                    }
                                }
                                else
                                {
                                    attrModifiedPS.ChangeFrom(this, false, true);
                                }
                            }
                        }
                    }
                }

                // The base apply runs after the Ethernet-specific attributes are applied
                // individually; the Ethernet file download below happens only after it, whatever
                // its result.
                success = base.OnApplyActionRequest();

                /* ****************************************************************************
                   Write Ethernet file to Drive
                **************************************************************************** */
                object[] executionResult = null;
                bool isEPromReady = false;
                // The EEPROM readiness wait is only requested when the device offers that service;
                // otherwise isEPromReady stays false and an online Ethernet file change shows the
                // apply-failed message.
                if (DtmDeviceBrick.SynchronousServiceExists("WaitForEPromReadyStatus"))
                {
                    executionResult = DtmDeviceBrick.ExecuteSynchronousDeviceService("WaitForEPromReadyStatus", null);
                }
                if (executionResult != null && executionResult.Length != 0)
                {
                    // The first result element is parsed through its string form; a value that
                    // does not parse as "True" or "False" leaves isEPromReady false.
                    bool.TryParse(executionResult[0].ToString(), out isEPromReady);
                }

                IConfiguration configuration = DeviceParameterModel.GetConfiguration("EtherNetFileRelatedParameters");
                if (FileChanged && IsOnline() && configuration != null)
                {
                    // Write the file in the device memory only if Drive is in basic workshop mode  
                    if (isEPromReady)
                    {
                        string EtherNetFileName = null;
                        string EtherNetFileRelativePath = null;

                        IParameter parEthernet_Embedded_EncoderFile_Name = configuration.GetParameter("Ethernet_Embedded_EncoderFile_Name");
                        if (parEthernet_Embedded_EncoderFile_Name != null)
                        {
                            EtherNetFileName = parEthernet_Embedded_EncoderFile_Name.GetAttribute("Value").AsString();

                        }
                        IParameter parEthernet_Embedded_File_Path = configuration.GetParameter("Ethernet_Embedded_File_Path");
                        if (parEthernet_Embedded_File_Path != null)
                        {
                            EtherNetFileRelativePath = parEthernet_Embedded_File_Path.GetAttribute("Value").AsString();
                        }

                        // In downgraded communication the file name from the configuration is
                        // replaced by a fixed name chosen by compatibility mode; any other mode
                        // keeps the configured name.
                        if (DowngradedCom())
                        {
                            switch (DowngradedMode())
                            {
                                case _DRIVE_LESS_CMPT_MODE:
                                    EtherNetFileName = "EthernetEmb";
                                    break;
                                case _DRIVE_SUPR_CMPT_MODE:
                                    EtherNetFileName = "EthernetEmbV2";
                                    break;
                            }
                        }

                        // A null file name from a missing parameter is still passed to
                        // GetFileContent.
                        byte[] myEmbeddedFileAsBuffer = DeviceParameterModel.GetFileContent(
                            EtherNetFileName,
                            "V1",
                            "");

                        // The target path is the configured relative path prefixed with
                        // "Proc:/Mod"; without a configured path nothing is downloaded.
                        if (EtherNetFileRelativePath != null)
                            DownloadEthernetFile(myEmbeddedFileAsBuffer, "Proc:/Mod" + EtherNetFileRelativePath);
                    }
                    else
                    {
                        systemDeviceBrick.functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.Error, MsgStyle.Modal, MsgBt.Ok_btn, Resources.APPLY_FAILED_HEADER),
                        new List<string> { Resources.APPLY_FAILED_TEXT });
                    }
                }

                // Offline Ethernet file changes cannot be written to the drive, so the
                // configuration counter is reset instead. The non-short-circuit & evaluates both
                // operands, and IsOnline has no side effects.
                if (!IsOnline() & FileChanged)
                {
                    ResetDeviceConfigurationCounter();
                }

                List<IAttribute> listofParametersAfterAction = GetListOfModifiedParameters();
                // ModifiedCV flags are cleared only outside direct mode, and only when no
                // modification remains after the apply (see UpdateModifiedCvPropertyOfAttribute).
                if (dtmMode != DIRECT_MODE)
                {
                    UpdateModifiedCvPropertyOfAttribute(listofParametersAfterAction, listofModifiedAttributesBeforeAction);
                }
            }

            return success;
        }


        private void ResetDeviceConfigurationCounter()
        {
            // The counter is reset only when no protocol is active and the project is not a saved
            // one.
            if (FortisPmPort != null && systemDeviceBrick != null && systemDeviceBrick.ProtocolsManager != null
                && systemDeviceBrick.ProtocolsManager.GetActiveProtocol() == null
                && !FortisPmPort.IsSavedProject())
            {
                // update counter
                if (configStateParameter == null && DeviceParameterModel != null)
                {
                    String serviceId = "DeviceConfigStateManagement";
                    // The configuration lookup assumes "DeviceConfigStateManagement" exists;
                    // GetConfiguration returning null would throw here.
                    configStateParameter = DeviceParameterModel.GetConfiguration(serviceId).GetParameter("DeviceConfigStatePrm") as CommonParameterTemplates.DeviceConfigStateParameters;
                }

                if (configStateParameter != null)
                {
                    // Reset individual flags to default
                    configStateParameter.ResetToDefaultValue();
                }
            }
        }


        private bool DowngradedCom()
        {
            bool isDrvCompatible = false;
            if (systemDeviceBrick != null)
            {
                // The as-cast result is dereferenced directly, so the environment attribute at
                // DOWNGRADEDCOMPATH must exist whenever the brick is present.
                isDrvCompatible = (systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH) as IAttribute).AsBoolean();
            }    
            return isDrvCompatible;
        }

        private string DowngradedMode()
        {
            String downgradeMode = String.Empty;
            if(systemDeviceBrick != null)
            {
                downgradeMode = (systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH) as IAttribute).AsString();
                
            }
            return downgradeMode;
        }

        private void DownloadEthernetFile(byte[] bufferToDownload, string filePath)
        {
            bool operationStatus = false;
            string statusCodeFromCommStack = null;

            FMP.FileTransfert.FileTransferArgs fileTransferArg = new FMP.FileTransfert.FileTransferArgs();
            // Mode "w" is requested so the file on the device is written as the transferred data.
            fileTransferArg.FileOpenMode = "w";
            fileTransferArg.FilePath = filePath;
            fileTransferArg.OperationAborted = false;
            fileTransferArg.DataToTransfer = bufferToDownload;

            // The download is skipped entirely if the protocol manager is in timeout; in that case
            // no signature update and no error dialog happen.
            if (systemDeviceBrick != null && systemDeviceBrick.ProtocolsManager != null && !systemDeviceBrick.ProtocolsManager.IsInTimeout())
            {
                object[] resultExecution = systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService("DownloadFile", new object[1] { fileTransferArg });

                // Status is read only when at least two result elements are returned; a shorter
                // result counts as a failure and shows the interruption screen.
                if (resultExecution != null && resultExecution.Length > 1)
                {
                    Boolean.TryParse(resultExecution[0].ToString(), out operationStatus);

                    if (!operationStatus)
                    {
                        // Read exception type and convert it to readable error string
                        statusCodeFromCommStack = resultExecution[1] as string;
                    }
                }

                if (operationStatus)
                {
                    if (configStateParameter == null && DeviceParameterModel != null)
                    {
                        String serviceId = "DeviceConfigStateManagement";
                        configStateParameter = DeviceParameterModel.GetConfiguration(serviceId).GetParameter("DeviceConfigStatePrm") as CommonParameterTemplates.DeviceConfigStateParameters;
                    }

                    if (configStateParameter != null)
                    {
                        // The MD5 of the exact bytes sent is stored as the Ethernet signature,
                        // formatted by BitConverter as dash-separated hex pairs (for example
                        // "0A-1B-..."); any change to the buffer after this point would
                        // desynchronise the signature from the device.
                        string temp = BitConverter.ToString(MD5.Create().ComputeHash(bufferToDownload));
                        DeviceConfigStateCounterUtility.UpdateEthernetSignature(configStateParameter, temp, DeviceConfigStateCounterUtility.StateOperation.Create);                        
                        // The configuration counters are incremented for every firmware version
                        // except the exact string "V1.1IEXX"; the comparison is case-sensitive and
                        // an empty version string still increments.
                        if (!"V1.1IEXX".Equals(DriveFirmwareVersion))
                        {
                            DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(DtmDeviceBrick, DeviceConfigStateCounterUtility.StateOperation.Increment);
                        }
                    }
                }
                else
                {                    
                    // Any failed transfer shows the interruption screen without border; the
                    // captured status code is not used further here.
                    DisplayModalDialogBox("TransferInterruptionDangerScreen", false, null);
                }
            }
        }

        /// <summary>
        /// Check if value in UI is different from factory value
        /// </summary>
        /// <param name="attribute">attribute to check</param>
        /// <param name="value">value to match</param>
        /// <returns>returns the comparison flag</returns>
        private bool IsDifferentFromFactoryValue(IAttribute attribute, string value)
        {
            bool isDifferentFromFactoryValue = false;
            if (attribute != null && !string.IsNullOrEmpty(value))
            {
                isDifferentFromFactoryValue = (attribute.AsDisplayedValue() != value);
            }

            return isDifferentFromFactoryValue;
        }

        /// <summary>
        /// Check whether the drive is online or not
        /// </summary>
        /// <returns></returns>
        private bool IsOnline()
        {
            bool ret = false;

            if (synchroModeAttr != null && synchroModeAttr.AsString() == "YES")
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// To check if device is running
        /// </summary>
        /// <returns>true - Motor is Running ; False - Motor is Stopped</returns>
        private bool IsDriveInRunMode()
        {
            bool ret = false;

            IParametersManagerPort portIdx0 = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format("FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel")).parameterManagerPort;
            if (portIdx0 != null)
            {
                motorRunning = portIdx0.GetAttribute(MOTOR_RUNNING);
                dcInjection = portIdx0.GetAttribute(DCINJECTION_RUNNING);
                autotuneRunning = portIdx0.GetAttribute(AUTOTUNE_RUNNING);

                if (motorRunning != null && dcInjection != null && autotuneRunning != null)
                {
                    ret = motorRunning.AsBoolean() || dcInjection.AsBoolean() || autotuneRunning.AsBoolean();
                }
            }

            return ret;
        }

        private int DisplayModalDialogBox(string panelId, bool showBorder, params object[] userData)
        {
            int result = 0;
            IList<FunctionsManagerBrick > functionsManagers = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();

            if (functionsManagers.Count > 0)
            {
                FunctionsManagerBrick fManager = functionsManagers[0];
                if (showBorder)
                {
                    // The dialog result is taken from the first returned element and unboxed as
                    // int; with no function manager registered, 0 is returned.
                    result = (int)fManager.DisplayComplexDialogBox(panelId, userData)[0];
                }
                else
                {
                    result = (int)fManager.DisplayComplexDialogBoxNoBorder(panelId, userData)[0];
                }
            }

            return result;
        }

        /// <summary>
        /// <para>This method return a boolean indicating depending on the incoming attribute if it
        /// could be written in the persisted memory or not.</para>
        /// </summary>
        protected override bool IsPersistable(IAttribute relatedAttribute, IConfiguration configuration)
        {
            bool persistable = false;
            persistable = base.IsPersistable(relatedAttribute, configuration);
            if (!persistable)
            {
                // Attributes whose id starts with "Bit" are always treated as persistable even
                // when the base rejects them.
                if (relatedAttribute.Id.StartsWith("Bit"))
                {
                    persistable = true;
                }
            }
            return persistable;
        }

        /// <summary>
        /// This method is called when an attribute value in editMode and/or value has changed.
        /// </summary>
        /// <param name="sender">[in] the sender of the mesage.</param>
        /// <param name="relatedAttribute">[in] the value corresponding to the attribute path (relative path from the configuration object) to set.</param>
        /// <param name="persistedValueChanged">[in] Memory type.</param>
        protected override void OnAttributeValueChanged(object sender, IAttribute relatedAttribute, bool persistedValueChanged)
        {
            if (synchroModeAttr != null)
            {
                string b = synchroModeAttr.AsString();
            }

            bool ethernetParameterHandled = false;
            // In direct mode attributes of the Ethernet, pump and Profinet lists bypass the
            // process-parameter tracking below and only go through the blocked-mode handling here.
            if (dtmMode == DIRECT_MODE && FortisPmPort != null)
            {
                // relatedAttribute.Parent is dereferenced here before the later null check on
                // relatedAttribute, so callers must pass a non-null attribute.
                if ((FortisPmPort.GetEthernetAdvanceList != null && FortisPmPort.GetEthernetAdvanceList.Contains(relatedAttribute.Parent.Id))
                   || (FortisPmPort.GetEthernetBasicList != null && FortisPmPort.GetEthernetBasicList.Contains(relatedAttribute.Parent.Id))
                   || (FortisPmPort.GetPumpProtectionList != null && FortisPmPort.GetPumpProtectionList.Contains(relatedAttribute.Parent.Id))
                   || (FortisPmPort.GetPumpFunctionsList != null && FortisPmPort.GetPumpFunctionsList.Contains(relatedAttribute.Parent.Id))
                   || (FortisPmPort.GetProfinetParametersList != null && FortisPmPort.GetProfinetParametersList.Contains(relatedAttribute.Parent.Id))
                   || (FortisPmPort.GetEthernetDeviceParametersBasicList != null && FortisPmPort.GetEthernetDeviceParametersBasicList.Contains(relatedAttribute.Parent.Id)))
                {
                    ethernetParameterHandled = true;
                    if (relatedAttribute != null)
                    {
                        IParameter parameter = relatedAttribute.Parent as IParameter;
                        IConfigurationObject deviceConfiguration;
                        // For persisted parameters the owning configuration is the parameter's
                        // parent; otherwise the attribute's own parent is tried as the
                        // configuration.
                        if (parameter != null && parameter.Persisted)
                        {
                            deviceConfiguration = parameter.Parent as IConfiguration;
                        }
                        else
                        {
                            deviceConfiguration = relatedAttribute.Parent as IConfiguration;
                        }

                        if (IsPersistable(relatedAttribute, deviceConfiguration as IConfiguration))
                        {
                            // When notifications are delayed, the change is recorded so it can be
                            // reported once delaying ends.
                            if (persistedValueChanged && DelayNotificationsToContainer)
                            {
                                valueChangedWhenNotificationDelayed = true;
                            }

                            // Blocked-mode handling runs only for edit-mode changes, not when the
                            // persisted value itself changed.
                            if (!persistedValueChanged)
                            {
                                base.ManageBlockedMode(relatedAttribute);
                            }
                        }
                    }
                }
            }

            if (!ethernetParameterHandled)
            {
                String relatedParentId = relatedAttribute.Parent.Id;
                Regex regexObj = new Regex(@"[P][0-1][0-9][0-9]");
                if (regexObj.IsMatch(relatedParentId))
                {
                    if (processParameterModAttr == null)
                    {
                        processParameterModAttr = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(ProcessParameterModifiedAttributePath);
                    }

                    // Only a change of the "Value" attribute of a process parameter raises the
                    // process-parameter-modified flag; other attributes of the same parameter do
                    // not.
                    if (processParameterModAttr != null && relatedAttribute.Id == "Value")
                    {
                        processParameterModAttr.ChangeFrom(this, "true", true);
                    }
                }
            }
            // The base notification always runs last, after the local flags are updated.
            base.OnAttributeValueChanged(sender, relatedAttribute, persistedValueChanged);
        }


        /// <summary>
        /// Retrieve the kind of info that have been updated
        /// </summary>
        /// <returns>KernelInterfaces.Techno.TypeOfDatasetChange</returns>
        protected override KT.TypeOfDatasetChange GetTypeOfDatasetChange()
        {
            KT.TypeOfDatasetChange result = base.GetTypeOfDatasetChange();

            // A process-parameter change adds the data-model flags to whatever the base reports,
            // so consumers reload the data model graph.
            if (processParametersHaveChanged)
            {
                result = result | KT.TypeOfDatasetChange.ECD_Null_NoDataModel
                                | KT.TypeOfDatasetChange.ECD_DataModelGraph;
            }
            return result;
        }

        /// <summary>
        /// We update DeviceConfigStateCounter as requested by Device Workshop. Modification is to be limited
        /// to the accept/reject of the parameters. Therefore, this update is made here.
        /// </summary>
        /// <returns></returns>
        protected override bool OnAfterApplyActionRequest()
        {
            // The flag is set before and again after the base call; processParameterModAttr must
            // be non-null whenever processParametersHaveChanged is true, which
            // OnBeforeApplyActionRequest ensures.
            if (processParametersHaveChanged)
            {
                processParameterModAttr.ChangeFrom(this, "true", true);
            }
            bool result = base.OnAfterApplyActionRequest();

            if (processParametersHaveChanged)
            {
                processParameterModAttr.ChangeFrom(this, "true", true);
                //Notify FDT with message if product was changed.
                NotifyToFDTOnParameterChanged();
            }
            return result;
        }

        /// <summary>
        /// To Update Modified Cv Property Of Attribute
        /// </summary>
        /// <param name="listofParametersAfterAction">Contains list of modified attribute after action selected</param>
        /// <param name="listofParametersBeforeAction">Contains list of modified attribute before action selected</param>
        private void UpdateModifiedCvPropertyOfAttribute(List<IAttribute> listofParametersAfterAction, List<IAttribute> listofParametersBeforeAction)
        {
            // ModifiedCV flags are reset only when the apply or cancel left no pending
            // modification; a partial result leaves all flags unchanged.
            if (listofParametersAfterAction != null && listofParametersBeforeAction != null && listofParametersAfterAction.Count == 0)
            {
                IConfiguration config = DeviceParameterModel.GetConfiguration("RAM");

                foreach (IAttribute attr in listofParametersBeforeAction)
                {
                    if (attr != null && IsPersistable(attr, config))
                    {
                        IExtendedAttribute attribute = attr as IExtendedAttribute;
                        IParameter param = ParametersHelper.GetParameterOfLinkedAttributed(DeviceParameterModel.GetConfiguration("RAM"), attr);
                        if (attribute != null)
                        {
                            IAttribute Modifiedcv = ParametersHelper.GetAttributeProperty(param, attribute, PropertyModifiedcv);

                            if (Modifiedcv != null)
                            {
                                Modifiedcv.ChangeFrom(this, false, true);
                            }

                            if (Modifiedcv != null)
                            {
                                IAttribute ModifiedFS;
                                if ((ModifiedFS = attribute.GetProperty(PropertyModifiedfs)) != null)
                                {
                                    IAttribute ModifiedEx;
                                    if ((ModifiedEx = attribute.GetProperty(PropertyModifiedex)) != null)
                                    {
                                        // ModifiedEx is recomputed as ModifiedFS OR ModifiedCV;
                                        // since ModifiedCV was just set to false, it follows
                                        // ModifiedFS alone.
                                        ModifiedEx.ChangeFrom(this, ModifiedFS.AsBoolean() || Modifiedcv.AsBoolean(), true);
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// This method is called to cancel all local modifications done to attributes in editMode.
        /// Control Id = 004230
        /// </summary>
        /// <returns><c>true</c> if the value has been modified.</returns>
        protected override bool OnCancelActionRequest()
        {
            // FDT notifications are suspended during the cancel and the device-name refresh, then
            // re-enabled; an exception in between would leave them disabled.
            systemDeviceBrick.NotifyFDTEnabled = false;
            List<IAttribute> listofParamsBeforeAction = GetListOfModifiedParameters();
            bool returnResult = base.OnCancelActionRequest();
            List<IAttribute> listofParamsAfterAction = GetListOfModifiedParameters();
            if (dtmMode != DIRECT_MODE)
            {
                UpdateModifiedCvPropertyOfAttribute(listofParamsAfterAction, listofParamsBeforeAction);
            }
            
            UpdateDeviceNameToEnvModel();
            systemDeviceBrick.NotifyFDTEnabled = true;
            return returnResult;
        }



        /// <summary>
        /// Method to gather information about modified parameters
        /// </summary>
        /// <returns>informations about modified parameters</returns>
        public override object[] GetListOfModifiedParametersInfo()
        {
            // These attribute ids are excluded from the modified-parameter report.
            List<string> infoToIgnore = new List<string>() { "CustomProfile", "100/101AssemblyProfile", "InputSize", "OutputSize" };
            List<IAttribute> listOfModifiedParams = GetListOfModifiedParameters();
            List<ModifiedParametersInfo> currentModifiedAttributes = new List<ModifiedParametersInfo>();
            if (listOfModifiedParams != null)
            {
                foreach (IAttribute attr in listOfModifiedParams)
                {
                    if (!infoToIgnore.Contains(attr.Id))
                    {
                        if (attr.Parent is CommonParameterTemplates.DeviceParameter)
                        {
                            CommonParameterTemplates.DeviceParameter param = attr.Parent as CommonParameterTemplates.DeviceParameter;
                            ModifiedParametersInfo info = new ModifiedParametersInfo();
                            if (param != null)
                            {
                                IExtendedAttribute mnemoAttribute = ((AttributeSet)param).GetAttribute("Mnemo");
                                IExtendedAttribute longLabelAttribute = ((AttributeSet)param).GetAttribute("LongLabel");
                                if (mnemoAttribute != null)
                                {
                                    info.Code = mnemoAttribute.AsString();
                                }
                                if (longLabelAttribute != null)
                                {
                                    info.LongLabel = longLabelAttribute.AsString();
                                }
                                info.CurrentValue = param.DisplayedValue;
                            }

                            // Device parameters are reported only when the drive port is
                            // available; the persisted value is followed by a space and the unit
                            // label, even when the label is empty.
                            if (FortisPmPort != null && param != null)
                            {
                                string persistedValue = FortisPmPort.TransformRealValueToDisplayedValue(attr, attr.PersistedValueAsDisplayedValue());
                                info.PersistedValue = persistedValue + " " + param.UnitLabel;
                                currentModifiedAttributes.Add(info);
                            }
                        }
                        else
                        {
                            Parameter param = attr.Parent as Parameter;
                            if (param != null)
                            {
                                ModifiedParametersInfo info = new ModifiedParametersInfo();
                                IExtendedAttribute longLabelAttribute = ((AttributeSet)param).GetAttribute("LongLabel");
                                info.Code = param.Id;
                                if (longLabelAttribute != null)
                                {
                                    info.LongLabel = longLabelAttribute.AsString();
                                }
                                info.CurrentValue = attr.AsDisplayedValue();

                                if (FortisPmPort != null)
                                {
                                    string persistedValue = FortisPmPort.TransformRealValueToDisplayedValue(attr, attr.PersistedValueAsDisplayedValue());
                                    // Add Unit if any present
                                    string unitValue = string.Empty;
                                    IExtendedAttribute unitAttribute = ((AttributeSet)param).GetAttribute("UnitLabel");
                                    if (unitAttribute != null)
                                    {
                                        unitValue = unitAttribute.AsString();
                                    }
                                    info.PersistedValue = persistedValue + " " + unitValue;
                                    currentModifiedAttributes.Add(info);
                                }
                            }
                        }
                    }
                }
                // The first element is true whenever a list was obtained, even if every entry was
                // filtered out.
                return new object[] { true, currentModifiedAttributes };
            }
            return new object[] { false, currentModifiedAttributes };
        }


        /// <summary>
        /// Update device to EnvModel
        /// </summary>
        private void UpdateDeviceNameToEnvModel()
        {
            // The device name is read from eight consecutive PAN parameters (PAN0 to PAN7), two
            // characters each, giving at most 16 characters; a missing parameter leaves its slot
            // at zero, which contributes no characters.
            ushort[] deviceNameArray = new ushort[8];
            string deviceName = null;

            // The module lookup is repeated on every iteration; if the module is absent, all eight
            // slots stay zero and the device name becomes an empty string.
            for (int index = 0; index < 8; index++)
            {
                // FORTIS#DEV#Drive#DeviceModule
                if (kernel.ElementsProvider.ContainsElement(string.Format("{0}{1}", kernel.DomainId, "#DEV#Drive#DeviceModule.CD.ParameterModel")))
                {
                    ParametersManagerBrick pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format("{0}{1}", kernel.DomainId, "#DEV#Drive#DeviceModule.CD.ParameterModel"));
                    if (pmBrick != null)
                    {
                        IAttribute attr = pmBrick.GetElement(string.Format("{0}{1}{2}", "MDL#DeviceParameters|CFG#RAM|PRM#PAN", index, "|ATB#Value")) as IAttribute;
                        if (attr != null)
                        {
                            // The unboxing cast requires the attribute object to be a boxed ushort
                            // exactly; any other boxed type throws InvalidCastException.
                            deviceNameArray[index] = (ushort)attr.AsObject();
                        }
                    }
                }
            }
            //convert uint[] to string
            deviceName = GetUintToString(deviceNameArray);

            IParametersManagerPort pmPort = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format("FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel")).parameterManagerPort;
            if (pmPort != null)
            {
                IAttribute attr1 = pmPort.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#DeviceName");
                if (attr1 != null)
                {
                    attr1.ChangeFrom(this, deviceName);
                }
            }
        }

        /// <summary>
        /// To convert Uint to string
        /// </summary>
        /// <param name="nameArray">parameter to convert</param>
        /// <returns>returns converted name</returns>
        private string GetUintToString(ushort[] nameArray)
        {
            List<byte> byteArray = new List<byte>();
            for (int i = 0; i < nameArray.Length; i++)
            {
                // Each 16-bit word holds two ASCII characters, high byte first; on a little-endian
                // machine bytes[1] is the high byte, so it is appended before bytes[0]. Example:
                // 0x4142 yields "AB".
                byte[] bytes = BitConverter.GetBytes((Int16)nameArray[i]);
                if (bytes != null)
                {
                    // Zero bytes are dropped rather than kept as terminators, so a name padded
                    // with zeros comes out without padding, and a zero in the middle is also
                    // removed.
                    if (bytes[1] != 0)
                    {
                        byteArray.Add(bytes[1]);
                    }
                    if (bytes[0] != 0)
                    {
                        byteArray.Add(bytes[0]);
                    }
                }
            }

            return Encoding.ASCII.GetString(byteArray.ToArray());
        }

        private void NotifyToFDTOnParameterChanged()
        {
            kernel.ServicesManager.NotifyEvent("OnParameterChanged", ON_PARAMETER_CHANGED_ROOT);
        }

        /// <summary>
        /// Display error message which parameters failed to write to the device
        /// </summary>
        /// <param name="failedAttributes"></param>
        protected override void ShowErrorMessageWhenParametersWritingToTheDeviceFailed(List<IAttribute> failedAttributes)
        {
            string failedParameterDescription = null;

            foreach (IAttribute attr in failedAttributes)
            {
                IParameter commonParameterAttribute = attr.Parent as IParameter;
                if (commonParameterAttribute != null)
                {
                    IExtendedAttribute longLableAttribute = commonParameterAttribute.GetAttribute("LongLabel");
                    string longLabelValue = null;
                    if (longLableAttribute != null)
                    {
                        longLabelValue = longLableAttribute.AsString();
                    }

                    if (!string.IsNullOrEmpty(longLabelValue))
                    {
                        // The description accumulates one line per failed parameter, as "id : long
                        // label", or just the id when no label is present.
                        failedParameterDescription += commonParameterAttribute.Id + " : " + longLabelValue + System.Environment.NewLine;
                    }
                    else
                    {
                        failedParameterDescription += commonParameterAttribute.Id + System.Environment.NewLine;
                    }
                }
            }

            // The null check comes after the loop, so a null list would already have thrown in the
            // foreach.
            if (failedAttributes != null)
            {
                DeviceBrick brick = systemDeviceBrick;
                if (brick != null && brick.functionManager != null)
                {
                    // Get Culture of FDT
                    CultureInfo cultureWindows = kernel.ServicesManager.GetUICulture();
                    if (cultureWindows != null)
                    {
                        Resources.Culture = cultureWindows;
                    }
                    MsgConf messageConfig = new MsgConf(MsgIco.Warning, MsgStyle.Modal, MsgBt.Ok_btn, Resources.Message_Title__Apply_action_status);
                    List<string> messageText = new List<string>() { Resources.Message_Parameter_Apply_Error + System.Environment.NewLine + System.Environment.NewLine + failedParameterDescription };
                    brick.functionManager.DisplayMessageDialogBox(messageConfig, messageText);
                }
            }
        }

        private CPM.IDtmParametersManagerPort FortisPmPort
        {
            get
            {
                // The port is fetched again when none is cached or the cached one has been
                // released, so a reloaded device model is picked up.
                if (((_mPs3PmPort == null) && kernel != null) || ((_mPs3PmPort != null) && _mPs3PmPort.Released))
                {
                    if (kernel != null && kernel.ElementsProvider.ContainsElement(string.Format("{0}{1}", kernel.DomainId, "#DEV#Drive#DeviceModule.CD.ParameterModel")))
                    {
                        _mPs3PmPort = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format("{0}{1}", kernel.DomainId, "#DEV#Drive#DeviceModule.CD.ParameterModel")).parameterManagerPort as CPM.IDtmParametersManagerPort;
                    }
                }
                return _mPs3PmPort;
            }
        }

        /// <summary>
        /// The model is cached after the first successful lookup and never refreshed, even if the
        /// port is later replaced.
        /// </summary>
        private IModel DeviceParameterModel
        {
            get
            {
                if (deviceParameterModel == null)
                {
                    if (FortisPmPort != null)
                    {
                        deviceParameterModel = FortisPmPort.GetModel("DeviceParameters");
                    }
                }
                return deviceParameterModel;
            }
        }


        private string DriveFirmwareVersion
        {
            get
            {
                string firmwareVersion = string.Empty;
                if (driveFirmwareAttribute == null)
                {
                    // The firmware attribute is looked up once and cached; the value itself is
                    // read fresh on every access.
                    driveFirmwareAttribute = systemDeviceBrick.ParametersManager.GetAttribute(DriveFirmware);
                }
                if (driveFirmwareAttribute != null)
                {
                    firmwareVersion = driveFirmwareAttribute.AsString();
                }
                return firmwareVersion;
            }
        }
        private DeviceBrick DtmDeviceBrick
        {
            get
            {
                if (dtmDeviceBrick == null)
                {
                    dtmDeviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>("FORTIS#DEV#Drive#DeviceModule.DD.Device");
                }
                return dtmDeviceBrick;
            }
        }
    }
    #endregion
}

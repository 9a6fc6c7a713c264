/*
 * Ties each device configuration's parameters to an interpreter instance and keeps their value
 * attributes, displayed texts and modified flags consistent with it. InstanciateConfigurationGp
 * builds one struct_GP per configuration, stored in dicoGpByConfId, holding an initialized
 * interpreter and two lookup dictionaries. ConfigurationPretreatment later fills those
 * dictionaries and subscribes the change handlers. After that, every edit of a value attribute
 * reaches ParameterValueHasChanged, which pushes the value into the interpreter, refreshes flags
 * through UpdateParameterValueProperty, recomputes ranges, marks the dataset modified and raises
 * OnParameterChanged. The remaining handlers react to synchronization, option-board names and
 * spare-part management by enabling or disabling functions and tabs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DD.FM;
using System.Reflection;
using System.Collections;
using System.IO;

using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Tools;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Descriptors;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using FortisInterpreter;


using CommonDtmShared;
using KernelInterfaces;
using KernelInterfaces.Architecture;
using CommonParametersManager;
using CommonParameterTemplates;
using ElvoDor;
using ArchitectureLayer.Services;
using GUIManager;
using FortisParametersManager.Properties;

using System.Globalization;


namespace FortisParametersManager
{
    public partial class FortisParametersManagerBrick : ParametersManagerBrick, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Sets the Persisted flag on each listed parameter of ramConfiguration. An id for which
        /// GetParameter yields null is skipped, and the other ids are still processed.
        /// </summary>
        private void SetPersistanceOfParameters(IEnumerable<string> parameterIds, Boolean persist)
        {
            foreach (String parameterId in parameterIds)
            {
                IParameter parameter = ramConfiguration.GetParameter(parameterId);
                if (ramConfiguration != null && parameter != null)
                {
                    parameter.Persisted = persist;
                    // Only when persisting does the value attribute get ApplyChanges, so its
                    // current value becomes the applied one. Turning persistence off leaves the
                    // attribute's pending state as it is.
                    if (persist)
                    {
                        IExtendedAttribute extAttribute = parameter.GetAttribute(FortisParametersManagerBrick.AttributeValue);
                        if (extAttribute != null)
                        {
                            extAttribute.ApplyChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers every parameter that has a value attribute into the two dictionaries of
        /// currentGP: mnemo to parameter, and value attribute to mnemo. When visited is false, it
        /// also attaches the change handlers. When bConfLoading is true, each such parameter's
        /// attribute value is copied into the interpreter, and its flags and range are refreshed. A
        /// null configuration does nothing.
        /// </summary>
        private void ConfigurationPretreatment(bool bConfLoading, IConfiguration configuration, bool visited, struct_GP currentGP)
        {
            if (configuration != null)
            {
                IList<IParameter> paramList = configuration.GetParameters();
                foreach (IParameter parameter in paramList)
                {
                    IExtendedAttribute extAttribute = parameter.GetAttribute(FortisParametersManagerBrick.AttributeValue);
                    IExtendedAttribute attFactoryValue = parameter.GetAttribute("Conf0Value");
                    string parameterId = parameter.Id;
                    DeviceParameter deviceParameter = parameter as DeviceParameter;
                    if (extAttribute != null)
                    {
                        // Both keys are tested so that Add cannot throw on a repeated id or a
                        // repeated attribute. The first registration wins, and a duplicate is
                        // neither re-added nor subscribed again.
                        if (!currentGP.dicoParamByMnemo.ContainsKey(parameterId) && !currentGP.dicoParamMnemoByAttValue.ContainsKey(extAttribute))
                        {
                            currentGP.dicoParamByMnemo.Add(parameterId, parameter);
                            currentGP.dicoParamMnemoByAttValue.Add(extAttribute, parameterId);
                            // visited marks a configuration that has already been pretreated.
                            // Subscribing only on the first pass keeps each handler attached once,
                            // so one edit does not trigger ParameterValueHasChanged several times.
                            if (!visited)
                            {
                                extAttribute.ValueChanged += ParameterValueHasChanged;

                                if (deviceParameter != null)
                                {
                                    deviceParameter.AttributeChanged +=
                                    new ParametersManager.Valorizations.Parameters.AttributeChangedEventHandler(deviceParameter_AttributeChanged);
                                }
                            }
                        }
                        // This runs for every parameter with a value attribute, including ones
                        // skipped above as duplicates. It reads the parameter object through
                        // dicoParamByMnemo, so with a duplicate id the first registered object is
                        // the one refreshed.
                        if (bConfLoading)
                        {
                            // The attribute is converted to a long according to the type the
                            // interpreter reports for this mnemo (see GetParameterValue). It is
                            // then stored as the interpreter's current value, so later range
                            // computations see the loaded value.
                            long value = GetParameterValue(parameterId, extAttribute, currentGP.ps3Interpreter);
                            currentGP.ps3Interpreter.SetParameterCurrentValue(parameterId, value);
                            UpdateParameterValueProperty(currentGP.dicoParamByMnemo[parameterId]);
                            // Update the range and possible values of the parameter according to the control local rules.
                            UpdateParameter(this, parameterId, currentGP);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to only two attribute names. A change of DisplayedFactoryValue recomputes the
        /// modified flags, because the factory reference for boolean parameters is read from that
        /// text. A change of the value attribute refreshes the cv flag and the displayed value with
        /// its unit.
        /// </summary>
        void deviceParameter_AttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            DeviceParameter deviceParameter = sender as DeviceParameter;
            if (deviceParameter != null)
            {
                if (e.AttributeName == "DisplayedFactoryValue")
                {
                    UpdateParameterValueProperty(deviceParameter);
                }
                if (e.AttributeName.Equals(AttributeValue))
                {
                    this.UpdateDeviceParamterAttributes(deviceParameter);
                }
            }
        }

        /// <summary>
        /// Central handler for value edits. It is ignored while the model or translations are
        /// loading, or when systemDevice is null. Inside LockAccess, the
        /// gpAccessInProgressNotifNotAllowed flag lets only one change be processed at a time. A
        /// lock is reentrant for the thread that holds it, so the flag is what stops nested
        /// notifications: range and value updates made below raise ValueChanged again on the same
        /// thread, and those are dropped.
        /// </summary>
        protected virtual void ParameterValueHasChanged(Object sender, IAttribute attribute)
        {
            if (bModelIsLoading == false && systemDevice != null && systemDevice.IsLoadingTranslations == false)
            {
                lock (LockAccess)
                {
                    if (gpAccessInProgressNotifNotAllowed == false)
                    {
                        // The flag is set before any work and cleared on both exits below: the
                        // early return for unknown mnemos and the normal end of the block.
                        gpAccessInProgressNotifNotAllowed = true;
                        IParameter parameter = ParametersHelper.GetRelatedParameterByAttribute(attribute);
                        if (parameter != null)
                        {
                            IConfiguration configuration = parameter.Parent as IConfiguration;
                            if (configuration != null)
                            {
                                string confId = configuration.Id;
                                // The indexer throws if no GP is registered under this
                                // configuration's Id. InstanciateConfigurationGp must therefore
                                // have run for the configuration before its attributes can change
                                // here.
                                struct_GP currentGP = dicoGpByConfId[confId];
                                if (currentGP.dicoParamMnemoByAttValue.ContainsKey(attribute))
                                {
                                    IFortisInterpreter ps3Interpreter = currentGP.ps3Interpreter;
                                    string sParamMnemo = currentGP.dicoParamMnemoByAttValue[attribute];

                                    // The parameter is not handled by the interpreter. Only its
                                    // modified flags are refreshed, and the handler returns before
                                    // RAM copy, range updates, dataset state and notification.
                                    if (!ps3Interpreter.ParameterMnemos.Contains(sParamMnemo))
                                    {
                                        if (configuration != null && attribute != null && !string.IsNullOrEmpty(sParamMnemo))
                                        {
                                            DeviceParameter deviceParameter = configuration.GetParameter(sParamMnemo) as DeviceParameter;
                                            UpdateParameterValueProperty(deviceParameter);
                                        }
                                        gpAccessInProgressNotifNotAllowed = false;
                                        return;
                                    }

                                    // The RAM configuration copy is updated only for plain user
                                    // edits. During a configuration change, an upload or parameter
                                    // initialisation, the new value is not written back there.
                                    if ((bConfigurationChangeInProgress == false) && (uploadInProgress == false) && (bParameterInitialisationInProgress == false))
                                    {
                                        UpdateRamConfigurationParameter(confId, parameter, attribute);
                                    }

                                    long lValue = GetParameterValue(sParamMnemo, attribute, ps3Interpreter);
                                    // A true result means the interpreter accepted the value. Then
                                    // the flags are refreshed and, if consistency is enabled, the
                                    // ranges of the impacted parameters are recomputed. On a false
                                    // result, only this parameter is re-evaluated through
                                    // UpdateParameter.
                                    if (ps3Interpreter.SetParameterCurrentValue(sParamMnemo, lValue))
                                    {
                                        UpdateParameterValueProperty(currentGP.dicoParamByMnemo[sParamMnemo]);
                                        if (bConsistencyEnabled) //=== Update range according to new value of monitored parameter if only if GP OK. Otherwise updating range in the IHM would ending up with alerts sae in value that can't be engaged
                                        {
                                            List<string> listOfImpactedParameters;
                                            // A monitored parameter that is not in
                                            // MonitoredSettingsParamList recomputes only its own
                                            // range. Any other parameter uses the list of
                                            // parameters the interpreter reports as modified by
                                            // this change. For example, editing a monitored X
                                            // absent from that settings list passes just [X] to
                                            // UpdateParameters.
                                            if ((this.monitoredParameters.Contains(sParamMnemo)) && (!MonitoredSettingsParamList.Contains(sParamMnemo)))
                                            {
                                                listOfImpactedParameters = new List<string>();
                                                listOfImpactedParameters.Add(sParamMnemo);
                                            }
                                            else
                                            {
                                                listOfImpactedParameters = ps3Interpreter.GetParametersThatHaveBeenModified();
                                            }
                                            UpdateParameters(sender, listOfImpactedParameters, currentGP);
                                        }
                                    }
                                    else
                                    {
                                        UpdateParameter(sender, sParamMnemo, currentGP);
                                    }
                                }

                                // Only persisted parameters affect the dataset. The state is
                                // switched to ValidModified only when it differs, so repeated
                                // edits do not rewrite it. In Executable mode the
                                // OnParameterChanged event is also raised.
                                if (parameter.Persisted)
                                {
                                    if (dataSetState.AsString() != ValidModified)
                                        dataSetState.ChangeFromString(this, ValidModified);

                                    if (kernel.DtmMode == DtmMode.Executable)
                                    {
                                        NotifyToFDTOnParameterChanged();
                                    }
                                }
                            }
                        }
                        gpAccessInProgressNotifNotAllowed = false;
                    }

                }
                // Check whether the device configuration synchronization changes from YES to NO or vice versa. If it changes from YES to NO, reset the Device Configuration Counter
                if (synchronizationAtt != null && synchronizationAtt.AsString().Equals("NO"))
                {
                    ResetDeviceConfigurationCounter();
                }
            }
        }

        /// <summary>
        /// Computes three flags stored as properties of the value attribute. cv is the attribute's
        /// own Modified state, set only in Standalone mode outside pretreatment. fs is whether the
        /// current value differs from a factory reference. ex is fs OR cv. A flag whose computation
        /// is skipped stays false, so in that case ex reflects only the other flag.
        /// </summary>
        private void UpdateParameterValueProperty(IParameter parameter)
        {
            IAttribute modifiedFsAtt = null;
            IAttribute modifiedCvAtt = null;
            IAttribute modifiedExAttr = null;
            IExtendedAttribute extAttribute = null;

            IFortisInterpreter configInterpretor = null;
            
            if (parameter != null)
            {
                extAttribute = parameter.GetAttribute(FortisParametersManagerBrick.AttributeValue);
                if (extAttribute != null)
                {
                    modifiedFsAtt = extAttribute.GetProperty(FortisParametersManagerBrick.PropertyModifiedfs);
                    modifiedCvAtt = extAttribute.GetProperty(FortisParametersManagerBrick.PropertyModifiedcv);
                    modifiedExAttr = extAttribute.GetProperty(FortisParametersManagerBrick.PropertyModifiedex);
                }
            }

            bool ModifiedCvAttribute = false, ModifiedFsAttribute = false;
            // Refresh value of Cv attribute
            if ((modifiedCvAtt != null) && (!isInPretreatmentsMode) && ((kernel.DtmMode == DtmMode.Standalone)))
            {
                ModifiedCvAttribute = extAttribute.Modified;
                modifiedCvAtt.ChangeFrom(this, ModifiedCvAttribute);
            }
            if (modifiedFsAtt != null)
            {
                long lCurrentValue = 0, lFsValue = 0;
                DeviceParameter deviceParameter = parameter as DeviceParameter;
                if (deviceParameter != null)
                {
                    if (extAttribute != null)
                    {
                        // The value attribute is boolean
                        if (extAttribute.GetType() == typeof(BooleanAttribute))
                        {

                            lCurrentValue = extAttribute.AsBoolean() ? 1 : 0;
                            lFsValue = deviceParameter.DisplayedFactoryValue.Equals("True") ? 1 : 0;
                        }
                        else
                        {
                            // Non-boolean values come from the interpreter of the parameter's
                            // configuration: its current value and its default value. When no GP
                            // or interpreter exists, both stay 0, so fs computes as false in CUS
                            // mode.
                            IConfiguration configuration = deviceParameter.Parent as IConfiguration;
                            if (configuration != null)
                            {
                                string confId = configuration.Id;
                                if (dicoGpByConfId.ContainsKey(confId))
                                {
                                    IFortisInterpreter ps3Interpreter = dicoGpByConfId[confId].ps3Interpreter;
                                    if (ps3Interpreter != null)
                                    {
                                        configInterpretor = ps3Interpreter;
                                        lCurrentValue = ps3Interpreter.GetParameterCurrentValue(deviceParameter.Id);
                                        lFsValue = ps3Interpreter.GetParameterDefaultValue(deviceParameter.Id);
                                    }
                                }
                            }
                        }
                    }
                    
                    string value;

                    // With cgtyAttribute at "CUS", the reference is the value chosen above: the
                    // interpreter default, or the DisplayedFactoryValue text for booleans.
                    if (cgtyAttribute.AsString() == "CUS")
                    {
                        ModifiedFsAttribute = (lCurrentValue != lFsValue);
                        modifiedFsAtt.ChangeFrom(this, ModifiedFsAttribute);
                    }
                    else if((value = deviceParameter.GetAttributeValue("OemConf0Value")) != null)
                    {
                        string oem0 = value;

                        long lOemValue = 0;
                        // TryParse sets lOemValue to 0 when the text is not a number. That 0 is
                        // kept unless the enum lookup below finds the text.
                        long.TryParse(oem0, NumberStyles.Any, CultureInfo.InvariantCulture, out lOemValue);
                        // configInterpretor is set only on the non-boolean path with a GP. For
                        // enum value attributes, the OEM text is a label, and it is matched
                        // exactly against the keys of the interpreter's possible values. For
                        // example, OEM text "A" with possible values {"A": 3} gives lOemValue 3.
                        if (deviceParameter.GetAttribute(FortisParametersManagerBrick.AttributeValue) is IEnumerableAttribute && configInterpretor != null)
                        {
                            Dictionary<string, int> dicoEnumCode
                                = configInterpretor.GetParameterPossibleValues(deviceParameter.Id);
                            if (dicoEnumCode != null)
                            {
                                foreach (var item in dicoEnumCode)
                                {
                                    if (item.Key == oem0)
                                    {
                                        lOemValue = item.Value;
                                        break;
                                    }
                                }
                            }
                        }

                        ModifiedFsAttribute = (lCurrentValue != lOemValue);
                        modifiedFsAtt.ChangeFrom(this, ModifiedFsAttribute);
                    }
                }
            }
            // ex is written whenever the property exists, even when neither fs nor cv was
            // recomputed. In that case it is set to false.
            if (modifiedExAttr != null)
            {
               modifiedExAttr.ChangeFrom(this, ModifiedFsAttribute || ModifiedCvAttribute);
            }
        }


        /// <summary>
        /// Copies the value attribute's Modified state into the parameter's cv attribute and
        /// rebuilds DisplayedValue from the value text. The unit is appended after one space only
        /// when UnitLabel is not empty. For example, "50" with unit "Hz" gives "50 Hz", and with no
        /// unit gives "50".
        /// </summary>
        private void UpdateDeviceParamterAttributes(DeviceParameter parameter)
        {
            IAttribute valueAtt = parameter.GetAttribute(FortisParametersManagerBrick.AttributeValue);
            if (valueAtt != null)
            {
                IAttribute modifiedAtt = parameter.GetAttribute(FortisParametersManagerBrick.PropertyModifiedcv);
                if (modifiedAtt != null)
                {
                    modifiedAtt.ChangeFrom(this, valueAtt.Modified);
                }

                string value = valueAtt.AsString();
                if (string.IsNullOrEmpty(parameter.UnitLabel))
                {
                    parameter.DisplayedValue = value;
                }
                else
                {
                    parameter.DisplayedValue = value + " " + parameter.UnitLabel;
                }
            }
        }
        /// <summary>
        /// Acts only when a device brick exists, no protocol is active and no saved project is
        /// being opened. In that case it resets the DeviceConfigStatePrm parameter of the
        /// DeviceConfigStateManagement configuration to its default. If either the configuration or
        /// the parameter is not found, nothing happens.
        /// </summary>
        private void ResetDeviceConfigurationCounter()
        {
            if ((dtmDeviceBrick != null) && (dtmDeviceBrick.ProtocolManager.GetActiveProtocol() == null) && (false == openingTheSavedProject))
            {
                String deviceParametersConfigurationId = "DeviceConfigStateManagement";
                IConfiguration deviceParametersConfiguration = deviceModel.GetConfiguration(deviceParametersConfigurationId);
                if (deviceParametersConfiguration != null)
                {
                    DeviceConfigStateParameters deviceConfigurationState =
                    deviceParametersConfiguration.GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
                    if (deviceConfigurationState == null)
                    {
                        return;
                    }
                    deviceConfigurationState.ResetToDefaultValue();

                }
            }
        }
        /// <summary>
        /// The event is not raised while the model is loading or in pretreatment mode, so bulk
        /// value assignments do not produce one notification per parameter.
        /// </summary>
        private void NotifyToFDTOnParameterChanged()
        {
            if ((bModelIsLoading == false) && (isInPretreatmentsMode == false))
            {
                kernel.ServicesManager.NotifyEvent("OnParameterChanged", OnParameterChangedRoot);
            }
        }

        /// <summary>
        /// Turns an attribute into the long the interpreter expects, choosing the extraction by the
        /// interpreter's type for the mnemo. For example, a Long attribute holding 42 becomes "42"
        /// and then 42. For Enum, Mixed and BitSet, the attribute's object is used only if its data
        /// type is an enum or mixed type. Otherwise, and for Undef, the placeholder object remains;
        /// its text is the type name, which never parses, so the result is 0.
        /// </summary>
        protected long GetParameterValue(string sMnemo, IAttribute attribute, IFortisInterpreter ps3Interpreter)
        {
            FortisParameter.enumType eType = ps3Interpreter.getParameterType(sMnemo);

            Object attributeAsObject = new Object();
            switch (eType)
            {
                case FortisParameter.enumType.Long:
                case FortisParameter.enumType.Bool:
                    attributeAsObject = attribute.AsObject();
                    if (attributeAsObject is bool)
                        attributeAsObject = (bool)attributeAsObject ? 1 : 0;
                    break;

                case FortisParameter.enumType.Enum:
                case FortisParameter.enumType.Mixed:
                case FortisParameter.enumType.BitSet:
                    if (attribute.DataType is AbstractEnumType
                        || attribute.DataType is AbstractMixedType)
                        attributeAsObject = attribute.AsObject();
                    break;

                case FortisParameter.enumType.Undef:
                default:
                    break;
            }
            long lValue;
            // A boolean is taken as 1 or 0; any other non-integer text fails to parse and returns 0.
            Int64.TryParse(attributeAsObject.ToString(), out lValue);
            return lValue;
        }

        /// <summary>
        /// A GP is built only when the configuration's AttributeConfneedgpinstance attribute reads
        /// exactly Boolean.TrueString. The comparison is ordinal, so "true" in lower case does not
        /// match. The GP name comes from GetGpNameForConfig.
        /// </summary>
        private void InstanciateConfigurationGp(IConfiguration configuration, List<string> monitoredParameters)
        {
            IExtendedAttribute needGpAtt = configuration.GetAttribute(AttributeConfneedgpinstance);
            if (needGpAtt != null && needGpAtt.AsString() == Boolean.TrueString)
            {
                string gpConfigName;
                gpConfigName = GetGpNameForConfig(configuration.Id);
                InstanciateConfigurationGp(gpConfigName, monitoredParameters, configuration);


            }
        }

        /// <summary>
        /// Builds the GP at most once per gpConfigName; later calls with the same name do nothing.
        /// The steps run in this order: read the side-file switch, create the interpreter, set the
        /// monitored parameters, collect identification values, initialize, reset to factory
        /// settings, push values, labels and ranges onto the configuration's parameters, set PWT
        /// from the drive family, and only then register the GP.
        /// </summary>
        private void InstanciateConfigurationGp(string gpConfigName, List<string> monitoredParameters, IConfiguration configuration)
        {
            //Do not update the range of these parameters
            List<string> lstParamNoCurrentVal = new List<string> { "INF6", "ENCE" };
            if (!dicoGpByConfId.ContainsKey(gpConfigName))
            {
                bool bIsStartServiceUnblocked = false;
                //For Development Purpose we are checking whether FullProductCheck.txt file is present at DTM folder if present show fullPrroductCheck low(0) else block start service(1) 
                String filePath = Assembly.GetExecutingAssembly().Location;
                // The side file is looked up in the folder of the executing assembly, i.e. the
                // path up to the last separator.
                int indexOfBackSlash = filePath.LastIndexOf(Path.DirectorySeparatorChar);
                String fullProductCheckPath = Path.Combine(filePath.Substring(0, indexOfBackSlash), "FullProdctCheck.txt");
                // The side file must contain exactly one line with exactly one ':'. The text after
                // the ':' is parsed with Boolean.TryParse, which is case-insensitive. For example,
                // "x:true" gives true. Any other layout, or an unparsable value, keeps false.
                if (File.Exists(fullProductCheckPath))
                {
                    var lines = File.ReadAllLines(fullProductCheckPath);
                    if (lines != null && lines.Length == 1)
                    {
                        lines = lines[0].Split(':');
                        if (lines != null && lines.Length == 2)
                        {
                            Boolean.TryParse(lines[1], out bIsStartServiceUnblocked);
                        }
                    }
                }

                // Instanciation de l'interpreter
                struct_GP newGP = new struct_GP();
                // The interpreter comes from the virtual factory, so a derived brick can supply
                // its own implementation.
                newGP.ps3Interpreter = InstantiatePs3Interpreter();
                // Monitored parameters 
                newGP.ps3Interpreter.SetMonitoredParameters(monitoredParameters);

                #region Get info for I/O board

                // recuperation info carte option
                ushort o1ctValue, o1cgValue, o2ctValue, o2cgValue, o3ctValue, o3cgValue, o3svValue;
                ushort driveO3ctValue, driveO3cgValue, driveO3svValue, variantCode;
                ushort refComPart1, refComPart2, refComPart3;
                string refCOM;
                string fam = "";
                ushort fwi, rpc, pwt, languages, drv, tskp, evtp, cnb, modrv;

                // RetrieveExtendedValue provides pwt, fwi, drv, tskp, evtp, cnb, modrv, rpc,
                // languages, the option-3 values and fam. The refCOM it returns is replaced by a
                // constant a few lines below, before InitializePam is called.
                RetrieveExtendedValue(out pwt, out fwi, out drv, out tskp, out evtp, out cnb, out modrv, out rpc, out languages, out refCOM,
                    out o3svValue,
                    out o3cgValue,
                    out o3ctValue,
                    out fam);

                // The first two option slots and the drive option-3 triple are read by name from
                // the identification parameters. They are passed to the interpreter separately
                // from the o3 values returned above.
                o1ctValue = GetIdentificationParameter("Drive_O1CT");
                o1cgValue = GetIdentificationParameter("Drive_O1CG");
                o2ctValue = GetIdentificationParameter("Drive_O2CT");
                o2cgValue = GetIdentificationParameter("Drive_O2CG");
                driveO3ctValue = GetIdentificationParameter("Drive_O3CT");
                driveO3cgValue = GetIdentificationParameter("Drive_O3CG");
                driveO3svValue = GetIdentificationParameter("Drive_O3SV");

                variantCode = 0;
                refCOM = "ATV930";
                refComPart1 = 16724;
                refComPart2 = 22073;
                refComPart3 = 13104;

                ushort wcalValue = GetIdentificationParameter("Drive_WCAL");

                // Unless the side file enabled it, the rpc obtained above is overridden with the
                // fixed 0xC000 before initialization.
                if(!bIsStartServiceUnblocked)
                    rpc = 0xC000;
                #endregion

                // Initialisation du PS3
                if (!newGP.ps3Interpreter.InitializePam(ps3PamDllPath,
                                                               pwt,
                                                               fwi,
                                                               drv,
                                                               tskp,
                                                               evtp,
                                                               cnb,
                                                               modrv,
                                                               rpc,
                                                               languages,
                                                               refCOM,
                                                               refComPart1, refComPart2, refComPart3,
                                                               o1ctValue, o1cgValue,
                                                               o2ctValue, o2cgValue,
                                                               variantCode,
                                                               o3svValue, o3cgValue, o3ctValue,
                                                               fam,
                                                               driveO3ctValue, driveO3cgValue, driveO3svValue,
                                                               wcalValue))
                {
                    // A failed initialization only shows a warning dialog. Construction still
                    // continues with this interpreter, and the GP is registered at the end.
                    dtmDeviceBrick.functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.Warning
                                                                                , MsgStyle.Standard
                                                                                , MsgBt.OK
                                                                                , "Invalid File")
                                                                          , new List<string> { Resources.Invalid_Assembly });
                }
                // After the reset, every current value in the interpreter is its factory value.
                // Those are the values copied into the value attributes below.
                newGP.ps3Interpreter.ResetToFactorySettings();

                // The dictionaries start empty here and are filled later by
                // ConfigurationPretreatment.
                newGP.dicoParamMnemoByAttValue = new Dictionary<IAttribute, string>();
                newGP.dicoParamByMnemo = new Dictionary<string, IParameter>();
                // When the interpreter exposes no mnemo list, no parameter is mapped, but PWT is
                // still set and the GP is still registered.
                if (newGP.ps3Interpreter.ParameterMnemos != null)
                {
                    IList<IParameter> paramList = configuration.GetParameters();
                    foreach (IParameter parameter in paramList)
                    {
                        DeviceParameter deviceParam = parameter as DeviceParameter;
                        if (newGP.ps3Interpreter.ParameterMnemos.Contains(parameter.Id))
                        {
                            FortisParameter fortisParameter = newGP.ps3Interpreter.GetParameter(parameter.Id);
                            if (fortisParameter != null)
                            {

                                IExtendedAttribute extAttribute = parameter.GetAttribute(FortisParametersManagerBrick.AttributeValue);

                                BaseDeviceParameter baseDeviceParam = deviceParam;
                                // The ParamType is looked up in ParamTypeDictionary using the id
                                // of the value attribute's parent. When the id is absent,
                                // TryGetValue leaves the enum's default value, and that default is
                                // still written to the "ParamType" attribute.
                                string configId = extAttribute.Parent.Id;
                                ParamType parameterType;
                                ParamTypeDictionary.TryGetValue(configId, out parameterType);
                                if (deviceParam != null && baseDeviceParam != null)
                                {

                                    (baseDeviceParam as Parameter).SetAttributeValue("ParamType", parameterType.ToString(), true);
                                }

                                if (deviceParam != null && extAttribute != null)
                                {
                                    deviceParam.Mnemo = fortisParameter.Mnemo;

                                    // The unit label is the short label of the unit parameter
                                    // whose id the interpreter reports. If the unit id is unknown,
                                    // or the short label is missing, UnitLabel keeps its previous
                                    // value.
                                    string uomId = newGP.ps3Interpreter.getParameterUnitId(deviceParam.Id);
                                    if (dicoUnitParameterById != null && dicoUnitParameterById.ContainsKey(uomId))
                                    {
                                        IParameter unitParameter = dicoUnitParameterById[uomId];
                                        if (unitParameter != null)
                                        {
                                            IExtendedAttribute unitParamterValAtt = unitParameter.GetAttribute(FortisParametersManagerBrick.AttributeShortlabel);
                                            if (unitParamterValAtt != null)
                                            {
                                                deviceParam.UnitLabel = unitParamterValAtt.AsString();
                                            }
                                        }
                                    }

                                    string unit = deviceParam.UnitLabel;
                                    string displayedCurValue = newGP.ps3Interpreter.GetParameterDisplayedCurrentValue(deviceParam.Id);
                                    string displayedDefValue = newGP.ps3Interpreter.GetParameterDisplayedDefaultValue(deviceParam.Id);
                                    if (displayedCurValue != null)
                                    {
                                        // TrimEnd with an empty array trims white space, so an
                                        // empty unit leaves no trailing space. For example, "12"
                                        // with no unit gives "12", not "12 ".
                                        deviceParam.DisplayedValue = (displayedCurValue + " " + unit).TrimEnd(new char[0]);
                                    }

                                    // The value attribute receives the interpreter's current
                                    // value, which is the factory value after the reset above.
                                    extAttribute.ChangeFrom(this, fortisParameter.CurrentValue);

                                    // For enumerated attributes, the displayed and factory texts
                                    // are both the label of the current code, which at this point
                                    // is the factory code. A mixed attribute whose code has no
                                    // label falls back to the interpreter's displayed texts plus
                                    // unit.
                                    if (extAttribute is IEnumerableAttribute)
                                    {
                                        IEnumerableAttribute enumAtt = extAttribute as IEnumerableAttribute;

                                        if (extAttribute is AbstractMixedAttribute && enumAtt.GetDisplayedValueFromCode(extAttribute.AsString()) == null)
                                        {
                                            deviceParam.DisplayedValue = (displayedCurValue + " " + unit).TrimEnd(new char[0]);
                                            deviceParam.DisplayedFactoryValue = (displayedDefValue + " " + unit).TrimEnd(new char[0]);
                                        }
                                        else
                                        {
                                            deviceParam.DisplayedValue = enumAtt.GetDisplayedValueFromCode(extAttribute.AsString());
                                            deviceParam.DisplayedFactoryValue = enumAtt.GetDisplayedValueFromCode(extAttribute.AsString());
                                        }
                                    }
                                    else
                                    {
                                        deviceParam.DisplayedFactoryValue =
                                           (displayedDefValue + " " + unit).TrimEnd(new char[0]);
                                    }

                                    // INF6 and ENCE skip the range update and the min/max texts,
                                    // so their previous values stay.
                                    if (!lstParamNoCurrentVal.Contains(deviceParam.Id))
                                    {
                                        FortisParameter.enumType fpType = newGP.ps3Interpreter.getParameterType(deviceParam.Id);
                                        switch (fpType)
                                        {
                                            case FortisParameter.enumType.Long:
                                                // Long and Mixed ranges are updated only when the
                                                // parameter is not monitored, or is in
                                                // MonitoredSettingsParamList or ioParameters. Enum
                                                // and BitSet ranges are always updated, and other
                                                // types get none.
                                                if ((monitoredParameters.Contains(deviceParam.Id) == false) || (MonitoredSettingsParamList.Contains(deviceParam.Id)) || (ioParameters.Contains(deviceParam.Id)))
                                                {
                                                   UpdateSimpleParameterAttributeRange(this, deviceParam.Id, parameter, newGP.ps3Interpreter);
                                                }
                                                break;

                                            case FortisParameter.enumType.Mixed:
                                                if ((monitoredParameters.Contains(deviceParam.Id) == false) || (MonitoredSettingsParamList.Contains(deviceParam.Id)) || (ioParameters.Contains(deviceParam.Id)))
                                                {
                                                   UpdateMixedParameterAttributeRange(this, deviceParam.Id, parameter, newGP.ps3Interpreter);
                                                }
                                                break;

                                            case FortisParameter.enumType.Enum:
                                            case FortisParameter.enumType.BitSet:
                                                UpdateEnumParameterAttributeRange(this, deviceParam.Id, parameter, newGP.ps3Interpreter);
                                                break;
                                        }

                                        // Min and max texts are written only when the interpreter
                                        // returns a non-empty string. Otherwise the earlier
                                        // displayed bounds stay.
                                        string minDisplayedValue = newGP.ps3Interpreter.GetParameterDisplayedMinValue(deviceParam.Id);
                                        if (!string.IsNullOrEmpty(minDisplayedValue))
                                        {
                                            deviceParam.DisplayedMinValue = (minDisplayedValue + " " + unit).TrimEnd(new char[0]);
                                        }

                                        string maxDisplayedValue = newGP.ps3Interpreter.GetParameterDisplayedMaxValue(deviceParam.Id);
                                        if (!string.IsNullOrEmpty(maxDisplayedValue))
                                        {
                                            deviceParam.DisplayedMaxValue = (maxDisplayedValue + " " + unit).TrimEnd(new char[0]);
                                        }
                                    }

                                    // ResourceManager.GetString returns null for a missing key. In
                                    // that case the parameter keeps its current label.
                                    string defaultShortLabelValue = Resources.ResourceManager.GetString(deviceParam.Id + "_ShortLabel");
                                    string defaultLongLabelValue = Resources.ResourceManager.GetString(deviceParam.Id + "_LongLabel");

                                    // Use the labels of the resource file when they are defined
                                    if (!string.IsNullOrEmpty(defaultShortLabelValue))
                                    {
                                        deviceParam.ShortLabel = defaultShortLabelValue;
                                    }
                                    if (!string.IsNullOrEmpty(defaultLongLabelValue))
                                    {
                                        deviceParam.LongLabel = defaultLongLabelValue;
                                    }

                                    // GatingOffStatus becomes false when there is no MutableValue
                                    // attribute, and true when its text equals GatingOff. Any
                                    // other value leaves the status unchanged.
                                    IAttribute gatingOffAttribute = deviceParam.GetAttribute("MutableValue");
                                    if (gatingOffAttribute == null)
                                        deviceParam.GatingOffStatus = false;
                                    else
                                    {
                                        string gatingOffValue = gatingOffAttribute.AsString();
                                        if (!(string.IsNullOrEmpty(gatingOffValue)))
                                        {
                                            if (gatingOffValue == FortisParametersManagerBrick.GatingOff)
                                                deviceParam.GatingOffStatus = true;
                                        }
                                    }


                                }
                                else if (extAttribute != null)
                                {
                                    // Parameters that are not DeviceParameter instances get only
                                    // the factory value, with no labels, units or ranges.
                                    extAttribute.ChangeFrom(this, fortisParameter.CurrentValue);
                                }
                            }
                        }
                    }
                }
                // Set the parameter type according to the drive family
                IAttribute ctrlcardFamAtt = driveIdentParam.GetAttribute("Drive_Family");
                // An unknown family text, or a missing Drive_Family attribute, maps to Standard.
                // "IP21LHD" also maps to Standard.
                int paramType = (int)ParamType.Standard;
                if (ctrlcardFamAtt != null)
                {
                    switch (ctrlcardFamAtt.AsString())
                    {
                        case "Standard":
                            paramType = (int)ParamType.Standard;
                            break;
                        case "IP21LHD":
                            paramType = (int)ParamType.Standard;
                            break;
                        case "MCECompact":
                            paramType = (int)ParamType.MCECompact;
                            break;
                        case "MCELHD":
                            paramType = (int)ParamType.MCELHD;
                            break;
                        case "APMStandard":
                            paramType = (int)ParamType.APM;
                            break;
                        case "APMLowHarmonic":
                            paramType = (int)ParamType.LCAPM;
                            break;
                        case "FSP":
                            paramType = (int)ParamType.FORFSP;
                            break;
                        case "MultiDrive":
                            paramType = (int)ParamType.MultiDrive;
                            break;
                    }
                }
                else
                {
                    paramType = (int)ParamType.Standard;
                }

                // After initialization, PWT in the interpreter and on the configuration's PWT
                // parameter follows the drive family, whatever pwt value was passed to
                // InitializePam.
                newGP.ps3Interpreter.SetParameterCurrentValue("PWT",(long)paramType);
                IParameter pWtParam = configuration.GetParameter("PWT");
                if (pWtParam != null)
                {
                    IExtendedAttribute exAtt = pWtParam.GetAttribute(FortisParametersManagerBrick.AttributeValue);
                    if (exAtt != null)
                    {
                        exAtt.ChangeFrom(this, paramType);
                    }
                }

                // The GP becomes visible to the handlers only here, once it is fully built.
                dicoGpByConfId.Add(gpConfigName, newGP);
            }
        }

        /// <summary>
        /// Subscribes handlers for both option-board name attributes and invokes them once, so the
        /// current names are applied immediately. Each call adds another subscription to both
        /// handlers. The ref value is set to 20 when either board reports the matching name,
        /// otherwise it is left unchanged.
        /// </summary>
        private void CheckForOptionBoardAndUpdateTheIdentificationParameters(ref ushort o1ctValue)
        {
            //PL7-623: If Ethernet card or ModbusTcpIp card is present , then update the identification parameter   
            if (this.systDevicePMPort != null)
            {
                IAttribute opBoard1AttributeName = this.systDevicePMPort.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Name");
                IAttribute opBoard2AttributeName = this.systDevicePMPort.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name");
                if (opBoard1AttributeName != null && opBoard2AttributeName != null)
                {
                    opBoard1AttributeName.ValueChanged += this.optionBoard1NameAttr_ValueChanged;
                    opBoard2AttributeName.ValueChanged += this.optionBoard2NameAttr_ValueChanged;

                    // The handlers are called directly with a null sender; they do not use the
                    // sender.
                    this.optionBoard1NameAttr_ValueChanged(null, opBoard1AttributeName);
                    this.optionBoard2NameAttr_ValueChanged(null, opBoard2AttributeName);

                    if (opBoard1AttributeName.AsString().Equals("EtherNet/IP - ModbusTCP") || opBoard2AttributeName.AsString().Equals("EtherNet/IP - ModbusTCP"))
                    {
                        o1ctValue = 20;
                    }

                }
            }
        }

        /// <summary>
        /// When option board 2's name matches, the O2CT value in ramConfiguration is set to 20.
        /// Other names leave O2CT unchanged, and nothing happens without ramConfiguration or O2CT.
        /// </summary>
        private void optionBoard2NameAttr_ValueChanged(Object sender, IAttribute attribute)
        {
            if ((attribute != null && attribute.AsString().Equals("EtherNet/IP - ModbusTCP")) && (this.ramConfiguration != null))
            {
                IParameter paramO2ct = this.ramConfiguration.GetParameter("O2CT");
                if (paramO2ct != null)
                {
                    IExtendedAttribute o2ctAttrValue = paramO2ct.GetAttribute(FortisParametersManagerBrick.AttributeValue);
                    ushort o2ctValue = 20;
                    if (o2ctAttrValue != null)
                    {
                        o2ctAttrValue.ChangeFrom(this, o2ctValue);
                    }
                }
            }
        }

        /// <summary>
        /// Same rule for option board 1, writing 20 to O1CT in ramConfiguration.
        /// </summary>
        private void optionBoard1NameAttr_ValueChanged(Object sender, IAttribute attribute)
        {
            if ((attribute != null && attribute.AsString().Equals("EtherNet/IP - ModbusTCP")))
            {
                ushort o1ctValue = 20;
                if (this.ramConfiguration != null)
                {
                    IParameter paramO1ct = this.ramConfiguration.GetParameter("O1CT");
                    if (paramO1ct != null)
                    {
                        IExtendedAttribute o1ctAttrValue = paramO1ct.GetAttribute(FortisParametersManagerBrick.AttributeValue);
                        if (o1ctAttrValue != null)
                        {
                            o1ctAttrValue.ChangeFrom(this, o1ctValue);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overridable creation point. The default interpreter is built with the kernel.
        /// </summary>
        protected virtual IFortisInterpreter InstantiatePs3Interpreter()
        {
            return new FortisInterpreter.FortisInterpreter(kernel);
        }

        /// <summary>
        /// A synchronization change refreshes, in this order: enabled functions, active parameter
        /// set, command and reference parameters, tab visibility, the two tree nodes, the
        /// multi-configuration functions, and the status message. The protection manager's
        /// data-source status is refreshed last, only when a protection manager exists.
        /// </summary>
        private void synchronizationAtt_ValueChanged(Object sender, IAttribute attribute)
        {
            EnableDisableFunctionsOnSynchronizationChange(attribute);
            ActivateParameterSet();
            CmdAndRefRelatedParamsUpdate();
            SetVisibilityOfSoMoveTabsForApmReferences();
            EnableDisableTreeNodeofApmTabs("PanelBuilder");
            EnableDisableTreeNodeofApmTabs("ApmSe");

            //PL7-1614
            EnableDisableMultiConfigFunctions(attribute);
            UpdateFdrStatusMessage();
            // Refreshing the data source configuraition by invoking UpdateDataSourceStatus of protectionmanager
            if (protectionManager != null)
                protectionManager.UpdateDataSourceStatus();
        }

        /// <summary>
        /// Decides the state of the four configuration services. Synchronized Yes disables them.
        /// Otherwise they are enabled unless MultiConf is "1", in which case they stay disabled.
        /// </summary>
        private void EnableDisableMultiConfigFunctions(IAttribute synchronizationAttribute)
        {
            // PL7 -1614: To enable the multi config functions after changing Sync value to Yes from No(Vice Versa)
            if (synchronizationAttribute?.AsString() == SynchronizedYes)
            {
                dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
            } // If synchronization attribute is Yes
            else if(this.MultiConf != "1")
            {
                dtmDeviceBrick.FunctionManager.EnableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
            }//if synchronization value is No and Device configurations are allowed 
            else
            {
                dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
            } //if synchronization value is No and Device configurations are not Allowed 
        }

        /// <summary>
        /// Re-applies the synchronization-dependent function state from the current attribute. It
        /// does nothing when synchronizationAtt is null.
        /// </summary>
        public void UpdateContinueInLockModeStatus()
        {
            if (this.synchronizationAtt != null)
            {
                this.EnableDisableFunctionsOnSynchronizationChange(this.synchronizationAtt);
            }
        }

        public void UpdateServiceSparepartManagementStatus()
        {
            if (this.ServiceSparepartManagement != null)
            {
                this.DisableTabsAndFunctionsForSparepartManagement();
            }
        }
        /// <summary>
        /// Caches the attribute's boolean in isServiceSparepartManagement. When it is true, the
        /// code disables the Topology tab of System and five Drive tabs, disables
        /// DeviceMenuFunctions, and reloads the service tree node. When it is false, only the
        /// cached flag changes, and nothing is re-enabled here.
        /// </summary>
        private void DisableTabsAndFunctionsForSparepartManagement()
        {
            isServiceSparepartManagement = this.ServiceSparepartManagement.AsBoolean();
            if (isServiceSparepartManagement)
            {
                // Disable Parameters list Tab
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "System", "TopologyTabPage", false);
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "DEV#Drive", "ParametersListTabPage", false);
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "DEV#Drive", "OperateTab", false);
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "DEV#Drive", "DiagnosticTabPage", false);
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "DEV#Drive", "ScopeTabPage", false);
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "DEV#Drive", "FunctionsTabPage", false);

                // Disable Loader Client Mgt, 
                // Copy drive data, 
                // Transfer settings to other variant
                dtmDeviceBrick.FunctionManager.DisableFunctions(DeviceMenuFunctions);

                // disable service and apm nodes
                GetAndLoadTreeNodeofServiceTab();
            }
        }
    }
}

/*
 * Builds a summary of the hoisting wizard parameters whose value differs from the factory setting,
 * and keeps the panel informed of their changes. A "GetModifiedParametersList" request walks the
 * HoistingWizardParameters group of the device parameter model and returns the modified parameters
 * as a DataTable. The walk collects, per group, the parameters whose Value attribute has
 * ModifiedFS true, and also records every parameter visited under the key "HOISTINGSUMMARY_" plus
 * its Id. "InitializeControls" links each of those keys to the parameter's RAM value path.
 * NotificationLinkedDataHasChanged then turns a change on such a key into a HoistingSummaryInfo
 * event. The list request must therefore come first, or there is nothing to link.
 */
using System;
using System.Collections.Generic;
using CalveRen;
using KernelInterfaces;
using KernelInterfaces.Techno;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Groups;
using System.Data;

namespace EvlaFen.Hoisting
{
    public class HoistingSummaryBusinessPesenter : SketchViewBaseBusinessPresenter
    {
        protected RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick;
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        private ParametersManagerBrick _devicePm;
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private bool _isDirectMode;
        private IAttribute _valueAttrib;
        private Dictionary<string, Dictionary<string, IParameter>> HoistingParamGrpOnlyModifiedDict = new Dictionary<string, Dictionary<string, IParameter>>();
        private Dictionary<string, IParameter> HoistingParamAllParametersDict = new Dictionary<string, IParameter>();
        private const string HoistingGroupPath = "MDL#DeviceParameters|GRP#HoistingWizardParameters";
        /// <summary>
        /// Fails when the parameter model brick is not found, since every later request reads
        /// parameters through _devicePm.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            bool result = true;
            this.panelId = id;
            this.deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device");
            ParametersManagerBrick extraDataModuleEx = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            if (extraDataModuleEx != null)
            {
                _devicePm = extraDataModuleEx;
            }
            else
            {
                result = false;
            }
            // The non-short-circuit & makes base initialization run even when the parameter model
            // was missing.
            return result & base.InitializePresenter(panelId);
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            if (request is GetInfoRqst && (request as GetInfoRqst).InfoId == "GetModifiedParametersList")
            {
                GetInfoRsp response = new GetInfoRsp(panelId);
                response.InfoId = "GetModifiedParametersList";
                // Cleared so each request reflects the current ModifiedFS flags;
                // PopulateMonitoringGrp skips group ids that are already present.
                HoistingParamGrpOnlyModifiedDict.Clear();
                // Requires a successful InitializePresenter, because _devicePm is dereferenced
                // here.
                IGroup group = _devicePm.GetElement(HoistingGroupPath) as IGroup;
                if (group != null)
                {
                    PopulateMonitoringGrp(group);
                }
                // When the group is absent, the table still has its four columns and no rows.
                response.Value = LoadConfiguration();
                return response;
            }
            if (request is GetInfoRqst && (request as GetInfoRqst).InfoId == "InitializeControls")
            {
                GetInfoRsp response = new GetInfoRsp(panelId);
                response.InfoId = "InitializeControls";
                // The response value is always true, whether or not any link was registered.
                IntializeControls();
                response.Value = true;
                return response;
            }
            return base.TreatCurrentRequest(request);
        }

        /// <summary>
        /// Drops links and the linkable-parameter map, so InitializeControls after release links
        /// nothing until the list is requested again.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (Linker != null)
            {
                Linker.UnRegisterAllLinks();
            }
            HoistingParamAllParametersDict.Clear();
            return base.ReleasePresenter();
        }

        /// <summary>
        /// Column names of the summary table, in the order the rows are filled.
        /// </summary>
        public const string CODE = "Code";
        public const string CURRENTVALUE = "CurrentValue";
        public const string LONGLABEL = "LongLabel";
        public const string DEFAULTVALUE = "DefaultValue";

        /// <summary>
        /// One row per distinct Mnemo code, taken in dictionary enumeration order, so the first
        /// parameter met with a given code wins. Parameters without a Mnemo share the empty code,
        /// so only the first of them gets a row.
        /// </summary>
        private DataTable LoadConfiguration()
        {
            var summaryTable = new DataTable();
            summaryTable.Columns.Add(CODE, typeof(string));
            summaryTable.Columns.Add(LONGLABEL, typeof(string));
            summaryTable.Columns.Add(CURRENTVALUE, typeof(string));
            summaryTable.Columns.Add(DEFAULTVALUE, typeof(string));

            if (HoistingParamGrpOnlyModifiedDict.Count > 0)
            {
                foreach (KeyValuePair<string, Dictionary<string, IParameter>> kvp in HoistingParamGrpOnlyModifiedDict)
                {
                    foreach (IParameter param in kvp.Value.Values)
                    {
                        string code = param.GetAttributeValue("Mnemo") ?? string.Empty;
                        if (!IsParameterPresentInDataTable(summaryTable, code))
                        {
                            IAttribute LongLabelAtt = param.GetAttribute(LONGLABEL);
                            string longlabel = string.Empty;
                            if (LongLabelAtt != null)
                            {
                                longlabel = LongLabelAtt.AsString();
                            }
                            string value = GetDisplayedValue(param);
                            string defaultValue = param.GetAttributeValue("DisplayedFactoryValue") ?? string.Empty;
                            summaryTable.Rows.Add(new object[] { code, longlabel, value, defaultValue });
                        }
                    }
                }
            }
            return summaryTable;
        }
        /// <summary>
        /// Linear scan of the first column, so building the table is quadratic in the number of
        /// modified parameters.
        /// </summary>
        private bool IsParameterPresentInDataTable(DataTable summaryTable, string code)
        {
            if (summaryTable != null)
            {
                for (int i = 0; i < summaryTable.Rows.Count; i++)
                {
                    if ((summaryTable.Rows[i]).ItemArray[0] != null && (summaryTable.Rows[i]).ItemArray[0].Equals(code))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// objectId is the link key registered in IntializeControls ("HOISTINGSUMMARY_" plus Id);
        /// keys that are not in the map are ignored. The event's InfoId is the bare parameter Id.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            string id = objectId as string;
            if (!string.IsNullOrEmpty(id))
            {
                IParameter oParam = null;
                HoistingParamAllParametersDict.TryGetValue(id, out oParam);
                if (oParam != null)
                {
                    HoistingSummaryInfo info = new HoistingSummaryInfo();
                    info.Code = oParam.GetAttributeValue("Mnemo") ?? string.Empty;
                    IAttribute LongLabelAtt = oParam.GetAttribute(LONGLABEL);
                    string longlabel = string.Empty;
                    // info.LongLabel is not set when the parameter has no LongLabel attribute.
                    if (LongLabelAtt != null)
                    {
                        info.LongLabel = LongLabelAtt.AsString();
                    }
                    info.CurrentValue = GetDisplayedValue(oParam);
                    info.DefaultValue = oParam.GetAttributeValue("DisplayedFactoryValue") ?? string.Empty;
                    EventInfo eventInfo = new EventInfo(panelId);
                    eventInfo.InfoId = oParam.Id;
                    eventInfo.Value = info;

                    UiEventMessage[] arrayEvents = new[] { eventInfo };
                    NotifyHMIEventOccured(arrayEvents);
                }
            }
        }
        /// <summary>
        /// Unregistering first keeps repeated calls from linking a parameter twice. Each key is
        /// bound to the parameter's value in the RAM configuration.
        /// </summary>
        private void IntializeControls()
        {
            if (Linker != null)
            {
                Linker.UnRegisterAllLinks();
            }
            foreach (var kvp in HoistingParamAllParametersDict)
            {
                string paramPath = GetParameterPath("RAM", kvp.Value.Id);
                if (Linker != null)
                {
                    Linker.RegisterLink(kvp.Key, paramPath);
                }

            }
        }
        /// <summary>
        /// Example: configuration "RAM" and parameter "P1" give
        /// "&lt;DomainId&gt;#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#P1|ATB#Value".
        /// </summary>
        protected virtual string GetParameterPath(string configurationName, string parameterName)
        {
            return string.Format("{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#{1}|PRM#{2}|ATB#Value", kernel.DomainId, configurationName, parameterName);
        }

        /// <summary>
        /// Asks the ParametersManagerServices internal service to format the Value attribute and
        /// takes the first returned element as a string. The result is empty when the parameter,
        /// its Value attribute or the service result is null.
        /// </summary>
        private string GetDisplayedValue(IParameter iParam)
        {
            string displayVal = string.Empty;
            if (iParam != null)
            {
                var valueAttribute = iParam.GetAttribute("Value");
                if (valueAttribute != null)
                {
                    var ret = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", new object[] { PMServicesType.GetDisplayedValue, valueAttribute });
                    if (ret != null)
                    {
                        displayVal = (string)ret[0];
                    }
                }
            }
            return displayVal;
        }
        /// <summary>
        /// The top group's own modified parameters are stored under its Id. Each direct subgroup
        /// gets one entry holding its whole subtree flattened. A group with no modified parameter
        /// gets no entry.
        /// </summary>
        private void PopulateMonitoringGrp(IGroup group)
        {
            // The linkable map is rebuilt on every walk, so only parameters from the latest list
            // request can be linked.
            HoistingParamAllParametersDict.Clear();
            // TreatCurrentRequest clears the dictionary just before calling this, so the check
            // passes on that path.
            if (!HoistingParamGrpOnlyModifiedDict.ContainsKey(group.Id))
            {
                Dictionary<string, IParameter> modifiedMonitoringParameters = new Dictionary<string, IParameter>();
                foreach (IParameter param in group.GetParameters())
                {
                    if (!modifiedMonitoringParameters.ContainsKey(param.Id))
                    {
                        if (IsModifiedFromDefault(param))
                        {
                            modifiedMonitoringParameters.Add(param.Id, param);
                        }
                    }
                    // Every visited parameter becomes linkable, modified or not, so the panel is
                    // notified when an unmodified one changes.
                    if (!HoistingParamAllParametersDict.ContainsKey("HOISTINGSUMMARY_" + param.Id))
                    {
                        HoistingParamAllParametersDict.Add("HOISTINGSUMMARY_" + param.Id, param);
                    }
                }
                if (modifiedMonitoringParameters.Count > 0)
                {
                    HoistingParamGrpOnlyModifiedDict.Add(group.Id, modifiedMonitoringParameters);
                }
            }
            // Subgroups are walked even when the top group's own entry was skipped.
            foreach (IGroup subGroup in group.GetSubgroups())
            {
                if (!HoistingParamGrpOnlyModifiedDict.ContainsKey(subGroup.Id))
                {
                    Dictionary<string, IParameter> monitoringParameters = new Dictionary<string, IParameter>();
                    PopulateListOfMonitoringParams(subGroup, monitoringParameters);
                    if (monitoringParameters.Count > 0)
                    {
                        HoistingParamGrpOnlyModifiedDict.Add(subGroup.Id, monitoringParameters);
                    }
                }
            }
        }

        /// <summary>
        /// Both branches do the same per-parameter work; the branch with subgroups then recurses
        /// into them, collecting the subtree into one dictionary where the first occurrence of an
        /// Id wins. Example: subgroup A holds modified P1 and child B holds modified P2, so A maps
        /// to {P1, P2} and B has no entry of its own.
        /// </summary>
        private void PopulateListOfMonitoringParams(IGroup group, Dictionary<string, IParameter> monitoringParameters)
        {
            if (group.GetSubgroups().Count > 0)
            {
                foreach (IParameter param in group.GetParameters())
                {
                    if (!monitoringParameters.ContainsKey(param.Id))
                    {
                        if (IsModifiedFromDefault(param))
                        {
                            monitoringParameters.Add(param.Id, param);
                        }
                    }
                    if (!HoistingParamAllParametersDict.ContainsKey("HOISTINGSUMMARY_" + param.Id))
                    {
                        HoistingParamAllParametersDict.Add("HOISTINGSUMMARY_" + param.Id, param);
                    }
                }
                foreach (IGroup currGroup in group.GetSubgroups())
                {
                    PopulateListOfMonitoringParams(currGroup, monitoringParameters);
                }

            }
            else
            {
                foreach (IParameter param in group.GetParameters())
                {
                    if (!monitoringParameters.ContainsKey(param.Id))
                    {
                        if (IsModifiedFromDefault(param))
                        {
                            monitoringParameters.Add(param.Id, param);
                        }
                    }
                    if (!HoistingParamAllParametersDict.ContainsKey("HOISTINGSUMMARY_" + param.Id))
                    {
                        HoistingParamAllParametersDict.Add("HOISTINGSUMMARY_" + param.Id, param);
                    }
                }
            }
        }
        /// <summary>
        /// False unless the Value attribute is an IExtendedAttribute carrying a ModifiedFS
        /// property, which is then read as a boolean.
        /// </summary>
        private bool IsModifiedFromDefault(IParameter param)
        {
            var modified = false;
            var valueAttribute = param.GetAttribute("Value") as IExtendedAttribute;
            if (valueAttribute != null)
            {
                var att = valueAttribute.GetProperty("ModifiedFS");
                if (att != null)
                {
                    modified = att.AsBoolean();
                }
            }
            return modified;
        }
    }
}

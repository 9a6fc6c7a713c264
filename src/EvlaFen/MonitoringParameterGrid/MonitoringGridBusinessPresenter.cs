/*
 * Shows the parameters of a chosen monitoring group as a table for a panel, and starts, pauses or
 * resumes a background monitoring service depending on connection, synchronization and the active
 * tab. Parameters sit in a dictionary keyed by subgroup id, where each entry holds every parameter
 * found beneath that subgroup. A set-info request picks the group key and then re-evaluates the
 * service. Get-info requests and refresh-flag changes both return the table built by
 * LoadConfiguration, which formats values through GetDisplayedValue. Attribute handlers feed one
 * start/continue/pause/stop decision tracked in ServiceState, and are detached on release or once
 * the device brick has lost its kernel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RENLAVO.SysDev.Architecture;
using GUIDeviceLibrary;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;
using System.Linq;
using System.Data;

namespace EvlaFen.MonitoringParameterGrid
{
    public partial class MonitoringGridBusinessPresenter:SketchViewBaseBusinessPresenter
    {
        #region Attributes

        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        private ParametersManagerBrick _devicePm;
        private IConfiguration _fdrStateConfiguration;
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private bool _isDirectMode;
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string connectedAttPath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string ActiveTabPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
        private const string MonitoringParamRefereshed = "MDL#Environment|CFG#AdditionnalStates|CFG#MonitoringParamGrid|ATB#MoniteredParamRefereshed";
        private const string LastSelectedMonitoringGrp =
           "MDL#Environment|CFG#AdditionnalStates|CFG#MonitoringParamGrid|ATB#LastSelectedMoniteringParamGroup";

        
        /// <summary>
        /// Maps a subgroup id to the parameters found anywhere beneath that subgroup, keyed by
        /// parameter id; LoadConfiguration reads the entry named by _currentSelectedNode.
        /// </summary>
        private Dictionary<string, Dictionary<string, IParameter>> MonitoringParamGrpDict = new Dictionary<string,Dictionary<string,IParameter>>();
        private IAttribute _valueAttrib;
        /// <summary>
        /// Key into MonitoringParamGrpDict chosen by the panel through a SetInfoRqst; while it is
        /// empty or not a known subgroup id, LoadConfiguration returns a table with columns but no
        /// rows.
        /// </summary>
        private string _currentSelectedNode = string.Empty;
        private const string DeviceParametersModel = "DeviceParameters";
        private const string MonitoringGroupPath = "MDL#DeviceParameters|GRP#Monitoring";
        /// <summary>
        /// Read by Online, which needs its text to be exactly "YES"; its change handler re-runs
        /// ActivateMonitoringService.
        /// </summary>
        private IAttribute _synchronizedAttribute;
        /// <summary>
        /// When present, Online also requires its text to be exactly "ONLINE"; when null that check
        /// is skipped.
        /// </summary>
        private IAttribute connectedAtt;
        /// <summary>
        /// Its text is compared with DisplayTab to decide whether the monitoring service should
        /// run.
        /// </summary>
        private IAttribute activeTab;
        /// <summary>
        /// LoadConfiguration sets it to false each time it builds a table; its change handler
        /// pushes a freshly built table to the panel.
        /// </summary>
        private IAttribute monitoringParamRefereshedAtb;
        /// <summary>
        /// Receives the selected group key on each SetInfoRqst when it is present.
        /// </summary>
        private IAttribute lastSelectedMonitoringGrpAtb;
        #endregion

        #region Properties

        /// <summary>
        /// Column names of the table built by LoadConfiguration; LONGLABEL also names the parameter
        /// attribute read for the label column.
        /// </summary>
        public const string CODE = "Code";
        public const string VALUE = "CurrentValue";
        public const string LONGLABEL = "LongLabel";
        public const string DEFAULTVALUE = "DefaultValue";
        public const string MINVALUE = "MinValue";
        public const string MAXVALUE = "MaxValue";
        /// <summary>
        /// Tab name that, when held by activeTab, keeps the service running; any other value pauses
        /// it.
        /// </summary>
        private const string DisplayTab ="MonitoringTabPage";

        protected RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick;

        /// <summary>
        /// Changes only when a start, pause or continue call reports success, or when going offline
        /// sets Stopped.
        /// </summary>
        protected MonitoringParamServiceState ServiceState { get; set; }
        /// <summary>
        /// Synchronous device service run to start monitoring; the asynchronous loop below is what
        /// gets paused and continued.
        /// </summary>
        private const string MonitoringParamServiceLauncherName = "MonitorParameterServiceLauncher";
        private const string MonitoringParamServiceLoop = "MonitorParametersService";
        /// <summary>
        /// Info id under which SetInfoIdValue stores the panel's data source and the selected
        /// group.
        /// </summary>
        private const string DataSourceDataset = "DATA_SOURCE_DATASET";
        #endregion

        #region Methods

        /// <summary>
        /// Adds one entry for each direct subgroup, holding every parameter under it. Subgroup ids
        /// already present are skipped, so a repeated call adds new subgroups without rebuilding
        /// existing ones.
        /// </summary>
        private void PopulateMonitoringGrp(IGroup group)
        {
            foreach (var sgrp in group.GetSubgroups())
            {
                if (!MonitoringParamGrpDict.ContainsKey(sgrp.Id))
                {
                    var iparamlist = new Dictionary<string, IParameter>();
                    MonitoringParamGrpDict.Add(sgrp.Id,iparamlist);
                    PopulateListOfMonitoringParams(sgrp,iparamlist);
                }
            }
        }

        /// <summary>
        /// On any change of the refresh flag, builds a fresh table and sends it to the panel as a
        /// GetMonitoringParamList event.
        /// </summary>
        void MonitoringParamRefereshedAtbValueChanged(object sender, IAttribute attribute)
        {
            bool refreshed = false; 
            if (attribute !=null)
            {
                refreshed= attribute.AsBoolean();
            }
            else
            {
                refreshed = false;
            }
            
            // here populate the monitoring configuration
            var infoEvent = new EventInfo(panelId) { InfoId = "GetMonitoringParamList", Value = LoadConfiguration() };
            NotifyHMIEventOccured(infoEvent);
        }

        /// <summary>
        /// Same start/continue decision as ActivateMonitoringService, applied only from
        /// NotInitialized or Paused. Going offline is not handled here, and pausing for another tab
        /// runs on a new thread so the handler returns without waiting for the services manager.
        /// </summary>
        void activeTab_ValueChanged(object sender, IAttribute attribute)
        {
            // Once the device brick has no kernel, all handlers are detached so no further change
            // reaches this presenter.
            if (deviceBrick != null && deviceBrick.Kernel == null)
            {
                ReleaseEventSubscriptions();
                return;
            }

            if (Online && activeTab !=null)
            {
                if(string.Equals(activeTab.AsString(),DisplayTab))
                {
                    if (ServiceState == MonitoringParamServiceState.NotInitialized)
                    {
                        StartMonitoringService();
                    }
                    else if (ServiceState == MonitoringParamServiceState.Paused)
                    {
                        ContinueMonitoringService();
                    }
                }
                else
                {
                   new Thread(new ParameterizedThreadStart(PauseMonitoringService)).Start();
                }
            }
        }

        /// <summary>
        /// Null attributes are skipped; the synchronization and connection attributes share
        /// SynchronizedAttributeValueChanged, so both are detached with that handler.
        /// </summary>
        private void ReleaseEventSubscriptions()
        {
            if (_synchronizedAttribute != null)
            {
                _synchronizedAttribute.ValueChanged -= SynchronizedAttributeValueChanged;
            }
            if (connectedAtt != null)
            {
                connectedAtt.ValueChanged -= SynchronizedAttributeValueChanged;
            }
            if (activeTab != null)
            {
                activeTab.ValueChanged -= activeTab_ValueChanged;
            }
            if (monitoringParamRefereshedAtb != null)
            {
                monitoringParamRefereshedAtb.ValueChanged -= MonitoringParamRefereshedAtbValueChanged;
            }

        }

        /// <summary>
        /// Both synchronization and connection changes land here and only re-evaluate the service.
        /// </summary>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            ActivateMonitoringService();
        }

        /// <summary>
        /// Shared state machine. Offline marks the service Stopped. Online on the monitoring tab
        /// starts it from NotInitialized (the same value as Stopped, so it starts again after going
        /// offline) or resumes it from Paused, and any other tab pauses it synchronously.
        /// </summary>
        private void ActivateMonitoringService()
        {
            if (deviceBrick != null && deviceBrick.Kernel == null)
            {
                ReleaseEventSubscriptions();
                return;
            }

            // Without the active-tab attribute nothing changes, not even when going offline.
            if (activeTab != null)
            {
                if (Online)
                {
                    if (string.Equals(activeTab.AsString(), DisplayTab))
                    {
                        if (ServiceState == MonitoringParamServiceState.NotInitialized)
                        {
                            StartMonitoringService();
                        }
                        else if (ServiceState == MonitoringParamServiceState.Paused)
                        {
                            ContinueMonitoringService();
                        }
                    }
                    else
                    {
                        // Synchronous here, unlike the tab handler, so ServiceState is updated
                        // before this returns.
                        PauseMonitoringService();
                    }
                }
                else
                {
                    // Only marks the state; no service call is made.
                    StopMonitoringService();
                }
            }
        }

        /// <summary>
        /// Flattens a group tree depth first into one dictionary. Both branches add the group's own
        /// parameters, and the subgroup count only decides whether to recurse. The first occurrence
        /// of a parameter id wins: group A with p1 and child B with p1 and p2 yields A's p1 and B's
        /// p2.
        /// </summary>
        private void PopulateListOfMonitoringParams(IGroup group, Dictionary<string, IParameter> monitoringParameters)
        {
            if (group.GetSubgroups().Count > 0)
            {
                foreach (var param in group.GetParameters())
                {
                    if (!monitoringParameters.ContainsKey(param.Id))
                    {
                        monitoringParameters.Add(param.Id, param);
                    }
                }
                foreach (var sgrp in group.GetSubgroups())
                {
                    PopulateListOfMonitoringParams(sgrp, monitoringParameters);
                }
            }
            else
            {
                foreach (var param in group.GetParameters())
                {
                    if (!monitoringParameters.ContainsKey(param.Id))
                    {
                        monitoringParameters.Add(param.Id, param);
                    }
                }
            }
        }

        /// <summary>
        /// Get requests answer GetMonitoringParamList from this class and IsPS3FDT from the base,
        /// while other ids leave the response null. A set request also stores its value as the
        /// selected group, writes it to the last-selected attribute and re-evaluates the service.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage res = null;
            if (request != null)
            {
                var infoRqst = request as GetInfoRqst;
                if (infoRqst != null)
                {
                    if (infoRqst.InfoId != null && infoRqst.InfoId == "GetMonitoringParamList")
                    {
                        res = GetInfoIdValue(infoRqst.InfoId);
                    }
                    else if (infoRqst.InfoId != null && infoRqst.InfoId == "IsPS3FDT")
                    {
                        res = base.GetInfoIdValue(infoRqst.InfoId);
                    }

                }
            }
            if (request != null)
            {
                var infoRsp = request as SetInfoRqst;
                if (infoRsp != null)
                {
                    res = SetInfoIdValue(infoRsp.InfoId, infoRsp.Value);
                    // Set on every set request whatever its InfoId, so the selection follows the
                    // latest value sent.
                    _currentSelectedNode = infoRsp.Value.ToString();
                    if (lastSelectedMonitoringGrpAtb != null)
                    {
                        lastSelectedMonitoringGrpAtb.ChangeFrom(this,_currentSelectedNode);
                        // The service is re-evaluated only when the last-selected attribute
                        // exists.
                        ActivateMonitoringService();
                    }
                }
            }

            return res;
        }

       
        /// <summary>
        /// A null value fails. DataSourceDataset is stored as a panel property and as the selected
        /// group, and any other id reports success without storing anything.
        /// </summary>
        private UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            var res = new SetInfoRsp(panelId) { InfoId = infoId ,Success = false};
            if (newValue != null)
            {
                if (infoId == DataSourceDataset)
                {
                    SetPropertyValue(this.panelId, DataSourceDataset, newValue);
                    _currentSelectedNode = newValue.ToString();
                    res.Success = true;
                }
                else
                {
                    res.Success = true;
                }
            }
            

            return res;
        }

        /// <summary>
        /// Only GetMonitoringParamList gets a value; other ids return a response whose Value is not
        /// set here.
        /// </summary>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            var res = new GetInfoRsp(panelId) { InfoId = infoId };
            if (infoId == "GetMonitoringParamList")
            {
                res.Value = LoadConfiguration(); 
            }

            return res;
        }

        /// <summary>
        /// Builds a six-column string table with one row per parameter of the selected group, in
        /// the dictionary's enumeration order; missing attributes become empty strings. Afterwards
        /// it sets the refresh flag back to false.
        /// </summary>
        private DataTable LoadConfiguration()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add(CODE, typeof(string));
            dt.Columns.Add(LONGLABEL, typeof(string));
            dt.Columns.Add(VALUE, typeof(string));
            dt.Columns.Add(DEFAULTVALUE, typeof(string));
            dt.Columns.Add(MINVALUE,typeof(string));
            dt.Columns.Add(MAXVALUE,typeof(string));

            if (MonitoringParamGrpDict.ContainsKey(_currentSelectedNode))
            {
                foreach (var item in MonitoringParamGrpDict[_currentSelectedNode].Values)
                {

                    // The code column comes from the Mnemo attribute, not from the parameter id.
                    string code = item.GetAttributeValue("Mnemo") ?? string.Empty;
                    IAttribute iAttribLongLabel = item.GetAttribute(LONGLABEL);
                    string longlabel = string.Empty;
                    if (iAttribLongLabel != null)
                    {
                        longlabel = iAttribLongLabel.AsString();
                    }

                    string value = GetDisplayedValue(item);
                    string factoryValue = item.GetAttributeValue("DisplayedFactoryValue") ?? string.Empty;
                    string minValue = item.GetAttributeValue("DisplayedMinValue") ?? string.Empty;
                    string maxValue = item.GetAttributeValue("DisplayedMaxValue") ?? string.Empty;
                    dt.Rows.Add(code,longlabel, value, factoryValue, minValue, maxValue);
                }
            }

            if (monitoringParamRefereshedAtb != null)
            {
                monitoringParamRefereshedAtb.ChangeFrom(this,false);
            }
            

            return dt;
        }

        /// <summary>
        /// Enumerable values use the mapped text from ParametersManagerServices. Other values take
        /// the first space-separated token of DisplayedValue plus the unit label, so "12.5 Hz" with
        /// unit "Hz" gives "12.5 Hz". Ids in hexValueList show the mapped value as four hex digits.
        /// A null DisplayedValue falls back to the raw Value text. A null parameter or missing
        /// Value attribute gives an empty string.
        /// </summary>
        string GetDisplayedValue(IParameter iParam)
        {
            string retValue = string.Empty;
            // Parameter ids shown in hexadecimal instead of with a unit; the match is exact and
            // case-sensitive.
            List<string> hexValueList = new List<string> { "CMD", "ETA", "CMD1", "CMD2", "CMD3","CMD5" };
            if (iParam != null)
            {

                IAttribute valueAttrib = iParam.GetAttribute("Value");

                if (valueAttrib != null)
                {
                    if (valueAttrib is IEnumerableAttribute)
                    {

                        var result = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices",
                            PMServicesType.GetMappedValue, valueAttrib);

                        if (result != null)
                        {
                            // The first returned element is taken as the mapped text; a null
                            // result leaves the empty string.
                            retValue = (string)result[0];
                        }
                    }
                    else
                    {
                        retValue = iParam.GetAttributeValue("DisplayedValue");
                        if (retValue != null)
                        {
                            var arrRetValue = retValue.Split(new[] { ' ' });
                            if (arrRetValue.Length > 0 && arrRetValue[0] != null)
                            {

                                if (!hexValueList.Contains(iParam.Id))
                                {
                                    // A null unit label leaves a trailing space, so "7" becomes "7
                                    // ".
                                    retValue = arrRetValue[0] + " " + 
                                                           (iParam.GetAttributeValue("UnitLabel") ?? string.Empty);
                                }
                                else {
                                       var result = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices",
                                                   PMServicesType.GetMappedValue,valueAttrib);

                                        if (result != null)
                                        {
                                            retValue = (string)result[0];
                                        }
                                        // Mapped text "255" gives "0x00FF". When TryParse fails,
                                        // such as when a null mapped result leaves the full
                                        // DisplayedValue "255 Hz", it yields 0 and the result is
                                        // "0x0000".
                                        int intRetValue;
                                       Int32.TryParse(retValue, out intRetValue);
                                       retValue = string.Format("0x{0:X4}", intRetValue);
                                }
                                
                            }
                        }
                        else
                        {
                            // No DisplayedValue: the raw Value attribute text is used, without a
                            // unit.
                            retValue = iParam.GetAttributeValue("Value");
                        }
                    }
                }
            }

            return retValue;
        }

        #region Synchronization Methods

        /// <summary>
        /// True only when the synchronization attribute reads exactly "YES" and, if the connection
        /// attribute is present, it reads exactly "ONLINE"; a missing synchronization attribute
        /// counts as offline.
        /// </summary>
        protected bool Online
        {
            get
            {
                if (connectedAtt != null && !connectedAtt.AsString().Equals("ONLINE")) 
                { 
                    return false; 
                }
                
                return _synchronizedAttribute != null && string.Equals(_synchronizedAttribute.AsString(), "YES");
            }
        }
        #endregion

        #region Overrides of BaseBusinessPresenter

        public override bool ReleasePresenter()
        {
            ReleaseEventSubscriptions();

            return base.ReleasePresenter();
        }

        #endregion

        #region Monitoring Service Paramteres

        /// <summary>
        /// Runs the launcher only when the device brick offers it. The state becomes Started only
        /// when the first returned element is the boolean true; otherwise it stays as it was, so a
        /// later activation tries again.
        /// </summary>
        void StartMonitoringService()
        {
            if (deviceBrick != null && deviceBrick.SynchronousServiceExists(MonitoringParamServiceLauncherName))
            {
                object[] objects = deviceBrick.ExecuteSynchronousDeviceService(MonitoringParamServiceLauncherName);
                if ((objects != null) && (objects.Length > 0) && (objects[0] is bool) && (bool)objects[0])
                {
                    ServiceState = MonitoringParamServiceState.Started;
                }
            }
        }

        void StopMonitoringService()
        {
            ServiceState = MonitoringParamServiceState.Stopped;
        }
        /// <summary>
        /// Thread-start adapter used by the tab handler; the state argument is ignored.
        /// </summary>
        void PauseMonitoringService(object state)
        {
            PauseMonitoringService();
        }
        /// <summary>
        /// Checks the service on the device brick but pauses it through the kernel's services
        /// manager; when the pause fails the current state is kept.
        /// </summary>
        protected virtual void PauseMonitoringService()
        {
            if (deviceBrick != null && deviceBrick.AsynchronousServiceExists(MonitoringParamServiceLoop))
            {
                ServiceState = kernel.ServicesManager.Pause(MonitoringParamServiceLoop) ? MonitoringParamServiceState.Paused : ServiceState;
            }
        }

        /// <summary>
        /// Moves back to Started only when the services manager reports success; otherwise the
        /// state is left as it was.
        /// </summary>
        protected virtual void ContinueMonitoringService()
        {
            if (deviceBrick != null && deviceBrick.AsynchronousServiceExists(MonitoringParamServiceLoop))
            {
                ServiceState = kernel.ServicesManager.Continue(MonitoringParamServiceLoop) ? MonitoringParamServiceState.Started : ServiceState;
            }
        }


        #endregion


        
        #endregion
    }

    public class CurrentSelectedMoniteringGroup
    {
        public IGroup SelectedMonitoringGrp { get; set; }
    }
}

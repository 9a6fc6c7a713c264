/*
 * Cyclically reads from the device the parameters of the group the user last selected for the
 * monitoring grid. The group name comes from an attribute in the environment parameters manager,
 * found through the kernel, and is resolved to a device group again on every access. BeforeRun
 * subscribes to changes of that attribute and builds the parameter dictionary and its enumerator.
 * Each DoOneStep advances the enumerator once, refreshes through a read update group, then sets an
 * environment attribute to signal that the grid was refreshed. AfterRun unsubscribes, disconnects
 * and drops the enumerator.
 */
using System;
using System.Collections.Generic;

using ArchitectureLayer.Services;

using DD.ProtMgr;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;


using ValriZo.Common;

namespace ValriZo.MonitoringParameterGridService
{
    /// <summary>
    /// Service to update
    /// </summary>
    public class MonitorParametersService : AsynchronousServiceLoop
    {
        #region Private Fields
        private const string ServiceId = "MonitorParametersService";
        private const string monitoingParamsRefereshed = "MDL#Environment|CFG#AdditionnalStates|CFG#MonitoringParamGrid|ATB#MoniteredParamRefereshed";
        private const string environmentPM = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string lastSelectedMonitoringGrp = "MDL#Environment|CFG#AdditionnalStates|CFG#MonitoringParamGrid|ATB#LastSelectedMoniteringParamGroup";
        /// <summary>
        /// Cached after its first successful lookup, unlike lastSelectedMonitoringGrpAtb, which its
        /// property fetches again on every read.
        /// </summary>
        private IAttribute monitoringParamRefereshedAtb;
        private IAttribute lastSelectedMonitoringGrpAtb;
        private Dictionary<string, IParameter> monitoringParameterDict;
        private readonly IParametersManagerPort devicePm;
        private IGroup _paramGrpToMonitor;
        #endregion

        #region Public Properties

        public Dictionary<string, IParameter> MonitoringParamDict {
            get {
                return monitoringParameterDict ?? (monitoringParameterDict = new Dictionary<string, IParameter>());
            }
            set {
                monitoringParameterDict = value;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Each read resolves the group again from the attribute's current text; for example, a
        /// value of "Pressure" gives the path "MDL#DeviceParameters|GRP#Pressure". A path that does
        /// not resolve to an IGroup stores and returns null. When the parameters manager or the
        /// attribute is missing, the last stored group is returned.
        /// </summary>
        internal IGroup ParamGrpToMonitor {
            get {
                if (devicePm != null && LastSelectedMonitoringGrp != null) {
                    _paramGrpToMonitor = devicePm.GetElement(GroupPath + LastSelectedMonitoringGrp.AsString()) as IGroup;
                }
                return _paramGrpToMonitor;
            }
            set {
                _paramGrpToMonitor = value;
            }
        }
        /// <summary>
        /// Method To load Monitorng Parameters Dictionary
        /// </summary>
        private void LoadMonitoringParameters() {
            if (MonitoringParamDict == null) {
                MonitoringParamDict = new Dictionary<string, IParameter>();
            }
            // The old enumerator is dropped before the dictionary is cleared and refilled, because
            // changing a Dictionary invalidates enumerators taken over it. A new one is taken once
            // loading is done.
            operateEnumerator = null;
            MonitoringParamDict.Clear();
            LoadMoniterdParamters(ParamGrpToMonitor);
            if (MonitoringParamDict != null) {
                operateEnumerator = MonitoringParamDict.Values.GetEnumerator();
            }
        }

        
        /// <summary>
        ///  Atttibute to get Last Selected Monitored Grouup selected by the user
        /// </summary>
        internal IAttribute LastSelectedMonitoringGrp {
            get {
                // Looked up again on every read. If the kernel, its domain id or the environment
                // parameters manager is unavailable, the attribute found earlier is returned.
                if (kernel != null && kernel.DomainId != null) {
                    ParametersManagerBrick environmentPm = kernel.ElementsProvider.GetElement(kernel.DomainId + environmentPM) as ParametersManagerBrick;
                    if (environmentPm != null) {
                        lastSelectedMonitoringGrpAtb = environmentPm.GetElement(lastSelectedMonitoringGrp) as IAttribute;
                    }
                }
                return lastSelectedMonitoringGrpAtb;
            }
            set {
                lastSelectedMonitoringGrpAtb = value;
            }
        }

        /// <summary>
        /// Attribute to indicate to device grud that Monitoring param grid refersh has happened.
        /// </summary>
        internal IAttribute MonitoringParamRefereshed {
            get {
                if (monitoringParamRefereshedAtb == null && kernel != null && kernel.DomainId != null) {
                    ParametersManagerBrick environmentPm = kernel.ElementsProvider.GetElement(kernel.DomainId + environmentPM) as ParametersManagerBrick;
                    if (environmentPm != null) {
                        monitoringParamRefereshedAtb = environmentPm.GetElement(monitoingParamsRefereshed) as IAttribute;
                    }
                }
                return monitoringParamRefereshedAtb;
            }
            set {
                monitoringParamRefereshedAtb = value;
            }
        }

        #endregion

        #region private Fields
        private const string GroupPath = "MDL#DeviceParameters|GRP#";

        private UpdateGroup updateGroup;
        private bool _needConnection = false;
        private readonly object mutex;
        private bool _needDisconnection = false;
        private readonly IProtocolsManagerPort protocolsManager;
        private IDeviceBrick _deviceBrick;
        private string lastMonitoredGroupId = string.Empty;
        #endregion

        #region Constructors

        public MonitorParametersService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            _deviceBrick = serviceOwner;
            devicePm = serviceOwner.ParametersManager;
            protocolsManager = _deviceBrick.ProtocolsManager;
            mutex = new object();
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Position within MonitoringParamDict.Values that persists across steps; built by
        /// LoadMonitoringParameters and set to null when the run ends.
        /// </summary>
        private IEnumerator<IParameter> operateEnumerator;


        /// <summary>
        ///  Method to load monitoring parameter Dictionary with subgroups inside MonitoredParam group
        /// </summary>
        /// <param name="group"></param>
        private void LoadMoniterdParamters(IGroup group) {
            // Depth-first, adding the group's own parameters before its sub-groups. Ids already
            // present are skipped, so the first parameter seen with an id is the one kept.
            if (group != null) {
                if (group.GetSubgroups().Count > 0) {
                    foreach (IParameter parameter in group.GetParameters()){
                        if (!MonitoringParamDict.ContainsKey(parameter.Id)){
                            MonitoringParamDict.Add(parameter.Id, parameter);
                        }
                    }
                    foreach (IGroup subGroup in group.GetSubgroups()){
                        LoadMoniterdParamters(subGroup);
                    }
                }
                else {
                    foreach (IParameter parameter in group.GetParameters()){
                        if (!MonitoringParamDict.ContainsKey(parameter.Id)){
                            MonitoringParamDict.Add(parameter.Id, parameter);
                        }
                    }
                }

            }
        }

        protected override void DoOneStep()
        {
            lock (mutex) {
                // The getter resolves the group again here. A step does nothing while the selected
                // group cannot be found, and the refreshed signal below is not sent either.
                if (ParamGrpToMonitor != null) {
                    if (updateGroup == null) {
                        updateGroup = new UpdateReadGroup(protocolsManager, _deviceBrick);
                    }
                    else {
                        updateGroup.ClearAllParams();
                    }
                    if (MonitoringParamDict != null) {
                        // Requires BeforeRun to have built the enumerator. Each step calls
                        // MoveNext once. When it returns false, the step refreshes nothing and
                        // resets the enumerator, so the following step starts again from the first
                        // value.
                        if (operateEnumerator.MoveNext()) {
                            // The update group is emptied before each fill so that only what this
                            // step fills is refreshed.
                            updateGroup.ClearAllParams();
                            updateGroup.Fill(operateEnumerator);

                            if (_needConnection)
                            {
                                updateGroup.Connect();
                                _needConnection = false;
                            }

                            RefreshResult returnCode = updateGroup.PerformOnUpdateStep();

                            // Only NeedReConnect arms a reconnect for the next refresh; other
                            // failures are ignored.
                            if (returnCode != RefreshResult.Ok &&
                                returnCode == RefreshResult.NeedReConnect)
                            {
                                _needConnection = true;
                            }
                        }
                        else {
                            operateEnumerator.Reset();
                        }
                    }
                    // Set to true on every step that finds the group, including reset steps that
                    // refresh nothing.
                    MonitoringParamRefereshed.ChangeFrom(this, true);
                }
            }
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            if (LastSelectedMonitoringGrp != null) {
                // A new delegate for the same instance and method removes the handler added in
                // BeforeRun, from whichever attribute the getter returns now.
                LastSelectedMonitoringGrp.ValueChanged -= new IAttributeValueChangedHandler(LastSelectedMonitoringGrp_ValueChanged);
            }
            if (updateGroup != null)
            {
                updateGroup.ClearAllParams();
                updateGroup.Disconnect();
                operateEnumerator = null;
            }
          
            if (_needDisconnection)
            {
                _needDisconnection = false;
            }

            return new object[0];
        }

        public override bool BeforeRun(params object[] arguments)
        {
            // Makes the first refresh of the run connect before reading.
            _needConnection = true;
            // The attribute must resolve here; a null attribute throws before the dictionary and
            // enumerator are built.
            LastSelectedMonitoringGrp.ValueChanged  += new IAttributeValueChangedHandler(LastSelectedMonitoringGrp_ValueChanged);
            LoadMonitoringParameters();
            return true;
        }

        private void LastSelectedMonitoringGrp_ValueChanged(object sender, IAttribute attribute) {

            // Takes the same lock as DoOneStep, so the dictionary and enumerator are never
            // replaced in the middle of a step.
            lock (mutex) {
                LoadMonitoringParameters();
            }
        }
        #endregion
    }
}

/*
 * Repeatedly reads from the device every parameter of the device group
 * "MasterSlaveArchitectureGroup", which is resolved once, at construction, through the device's
 * parameters manager. BeforeRun flags that a connection is needed. Each DoOneStep rebuilds the
 * parameter dictionary from the group and its sub-groups, then runs every value through a read
 * update group, connecting first when the flag is set. AfterRun clears and disconnects that update
 * group. A NeedReConnect result sets the flag again, so the next refresh reconnects.
 */
using System.Collections.Generic;

using ArchitectureLayer.Services;

using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

using ValriZo.Common;


namespace ValriZo.MasterSlave
{
    /// <summary>
    /// Service to update
    /// </summary>
    public class MasterSlaveArchitecureService : AsynchronousServiceLoop
    {
        #region Private Fields
        private const string ServiceId = "MasterSlaveArchitectureService";
        private const string environmentPM = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Parameters to read, keyed by parameter id; rebuilt from scratch at the start of every
        /// step.
        /// </summary>
        private Dictionary<string, IParameter> monitoringParameterDict;
        private readonly IParametersManagerPort devicePm;
        private string ParamGrpToMonitor = "MasterSlaveArchitectureGroup";
        private IGroup _paramGrpToMonitor;
        #endregion

        #region Public Properties

        /// <summary>
        /// The getter creates an empty dictionary on first use or after null is assigned, so it
        /// never returns null.
        /// </summary>
        public Dictionary<string, IParameter> MonitoringParamDict {
            get {
                return monitoringParameterDict ?? (monitoringParameterDict = new Dictionary<string, IParameter>());
            }
            set {
                monitoringParameterDict = value;
            }
        }
        #endregion

        #region Private Fields
        private const string GroupPath = "MDL#DeviceParameters|GRP#";

        private UpdateGroup updateGroup;
        private bool _needConnection = false;
        private readonly object mutex;
        private bool _needDisconnection = false;
        private readonly IProtocolsManagerPort protocolsManager;
        private IDeviceBrick _deviceBrick;
        #endregion

        #region Constructors

        public MasterSlaveArchitecureService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            _deviceBrick = serviceOwner;
            devicePm = serviceOwner.ParametersManager;
            protocolsManager = _deviceBrick.ProtocolsManager;
            mutex = new object();
            if (devicePm != null) {
                // Resolved only here, so a later change to the group in the parameters manager is
                // not picked up. If the path does not resolve to an IGroup, the field stays null
                // and each step then loads no parameters.
                _paramGrpToMonitor = devicePm.GetElement(GroupPath + ParamGrpToMonitor) as IGroup;
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        ///  Method to load monitoring parameter Dictionary with subgroups inside MonitoredParam group
        /// </summary>
        /// <param name="group"></param>
        private void LoadMoniterdParamters(IGroup group) {
            // Walks the group depth-first, adding the group's own parameters before visiting its
            // sub-groups. An id already in the dictionary is skipped, so the first parameter seen
            // with that id is kept. Example: group A holds p1 and has sub-group B holding p1 and
            // p2; the result is A's p1 and B's p2.
            if (group != null && group.GetSubgroups().Count > 0) {
                foreach (IParameter parameter in group.GetParameters()) {
                    if (!MonitoringParamDict.ContainsKey(parameter.Id)) {
                        MonitoringParamDict.Add(parameter.Id, parameter);
                    }
                }
                foreach (IGroup subGroup in group.GetSubgroups()) {
                    LoadMoniterdParamters(subGroup);
                }
            }
            else if (group != null) {
                foreach (IParameter parameter in group.GetParameters()) {
                    if (!MonitoringParamDict.ContainsKey(parameter.Id)) {
                        MonitoringParamDict.Add(parameter.Id, parameter);
                    }
                }

            }
        }

        protected override void DoOneStep()
        {
            lock (mutex)
            {
                if (ParamGrpToMonitor != null)
                {
                    if (MonitoringParamDict != null) {
                        // Clearing first drops parameters that have left the group since the last
                        // step, because the load below only adds ids.
                        MonitoringParamDict.Clear();
                    }
                    LoadMoniterdParamters(_paramGrpToMonitor);
                    if (updateGroup == null)
                    {
                        updateGroup = new UpdateReadGroup(protocolsManager, _deviceBrick);
                    }
                    else
                    {
                        updateGroup.ClearAllParams();
                    }
                    if (MonitoringParamDict != null)
                    {
                        Dictionary<string, IParameter>.ValueCollection.Enumerator enumerator = MonitoringParamDict.Values.GetEnumerator();
                        // Each pass refills the update group from the shared enumerator and runs
                        // one refresh, repeating until MoveNext returns false.
                        while (enumerator.MoveNext())
                        {
                            updateGroup.ClearAllParams();
                            updateGroup.Fill(enumerator);

                            // Connects only on the first refresh after BeforeRun or after a
                            // refresh that asked for a reconnect, then clears the flag.
                            if (_needConnection)
                            {
                                updateGroup.Connect();
                                _needConnection = false;
                            }

                            RefreshResult returnCode = updateGroup.PerformOnUpdateStep();

                            // Only NeedReConnect arms the flag; other non-Ok results are ignored
                            // and the loop moves on.
                            if (returnCode != RefreshResult.Ok &&
                                returnCode == RefreshResult.NeedReConnect)
                            {
                                _needConnection = true;
                            }
                        }
                    }
                }
            }
        }

        public override object[] AfterRun(bool interupted, params object[] arguments) {
            if (updateGroup != null)
            {
                // Releases the parameters and the device connection held by the update group; if
                // no step created it, there is nothing to release.
                updateGroup.ClearAllParams();
                updateGroup.Disconnect();
            }

            if (_needDisconnection)
            {
                _needDisconnection = false;
            }

            return new object[0];
        }

        public override bool BeforeRun(params object[] arguments) {
            // Arms the connection flag so the first refresh of the run connects before reading.
            _needConnection = true;
            return true;
        }
        #endregion
    }
}

/*
 * Runs as a looping asynchronous service that reads a fixed parameter group from the device on
 * every step. DoOneStep rebuilds MonitoringParamDict from that group and its nested subgroups. It
 * then sends the parameters one at a time through a single reused UpdateReadGroup. BeforeRun marks
 * the link for connection, and the first update step connects it. A NeedReConnect result makes a
 * later iteration reconnect, and AfterRun empties the group and disconnects it. All step work
 * happens under mutex.
 */
using System.Collections.Generic;

using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Groups;
using DD.ProtMgr.Architecture;
using ValriZo.Common;

namespace ValriZo.SketchViewMonitoringService
{
    public class SketchViewMonitoringService : AsynchronousServiceLoop
    {
        private const string ServiceId = "SketchViewMonitoringService";
        private const string environmentPM = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private Dictionary<string, IParameter> monitoringParameterDict;

        public Dictionary<string, IParameter> MonitoringParamDict
        {
            get
            {
                // The dictionary is created on first read, so this getter never returns null. A
                // null assigned through the setter is replaced on the next read.
                return monitoringParameterDict ?? (monitoringParameterDict = new Dictionary<string, IParameter>());
            }
            set
            {
                monitoringParameterDict = value;

            }
        }
        private readonly IParametersManagerPort devicePm;
        IGroup _paramGrpToMonitor;
        private string ParamGrpToMonitor = "LevelCtrlSketchViewMonitorParams";
        const string GroupPath = @"MDL#DeviceParameters|GRP#";
        private UpdateGroup updateGroup;
        private bool _needConnection;
        private readonly object mutex;
        private bool _needDisconnection;
        private readonly IProtocolsManagerPort protocolsManager;
        IDeviceBrick _deviceBrick;
        public SketchViewMonitoringService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            _deviceBrick = serviceOwner;
            devicePm = serviceOwner.ParametersManager;
            protocolsManager = _deviceBrick.ProtocolsManager;
            mutex = new object();
            if (devicePm != null)
            {
                // The path resolves to
                // "MDL#DeviceParameters|GRP#LevelCtrlSketchViewMonitorParams". If the element is
                // missing or is not a group, or the manager is null, the field stays null and
                // every step does nothing.
                _paramGrpToMonitor = devicePm.GetElement(GroupPath + ParamGrpToMonitor) as IGroup;
            }
        }
        /// <summary>
        /// Adds the group's own parameters first, then recurses depth-first into its subgroups. A
        /// duplicate Id keeps the first one found. For example, group A holds x and y and its
        /// subgroup B holds y and z: the result is x, y from A, and z.
        /// </summary>
        private void LoadMoniterdParamters(IGroup group)
        {
            if (group.GetSubgroups().Count > 0)
            {
                foreach (IParameter p in group.GetParameters())
                {
                    if (!MonitoringParamDict.ContainsKey(p.Id))
                    {
                        MonitoringParamDict.Add(p.Id, p);
                    }
                }
                foreach (IGroup g in group.GetSubgroups())
                {
                    LoadMoniterdParamters(g);
                }
            }
            else
            {
                foreach (var p in group.GetParameters())
                {
                    if (!MonitoringParamDict.ContainsKey(p.Id))
                    {
                        MonitoringParamDict.Add(p.Id, p);
                    }
                }
            }
        }
        protected override void DoOneStep()
        {
            lock (mutex)
            {
                if (ParamGrpToMonitor != null && _paramGrpToMonitor != null)
                {
                    if (MonitoringParamDict != null)
                    {
                        // Clearing before reloading drops parameters that left the group since the
                        // last step.
                        MonitoringParamDict.Clear();
                    }
                    LoadMoniterdParamters(_paramGrpToMonitor);
                    if (updateGroup == null)
                    {
                        // The update group is built on the first qualifying step and reused
                        // afterwards, so its connection outlives single steps.
                        updateGroup = new UpdateReadGroup(protocolsManager, _deviceBrick);

                    }
                    else
                    {
                        updateGroup.ClearAllParams();
                    }
                    if (this.MonitoringParamDict != null)
                    {
                        foreach (IParameter param in this.MonitoringParamDict.Values)
                        {
                            // Clearing before each Fill means every update step carries exactly
                            // one parameter.
                            updateGroup.ClearAllParams();
                            updateGroup.Fill(param);
                            // The flag is set by BeforeRun and by a NeedReConnect result. A
                            // reconnect request is therefore served on the next parameter, or on
                            // the next step if it was the last one.
                            if (_needConnection)
                            {
                                updateGroup.Connect();
                                _needConnection = false;
                            }
                            RefreshResult result = updateGroup.PerformOnUpdateStep();
                            switch (result)
                            {
                                case RefreshResult.Refreshed:
                                    break;
                                case RefreshResult.NeedReConnect:
                                    _needConnection = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // After this disconnect, only the next BeforeRun sets _needConnection again and causes
            // a reconnect.
            if (updateGroup != null)
            {
                updateGroup.ClearAllParams();
                updateGroup.Disconnect();
            }
            if (_needDisconnection)
            {
                _needDisconnection = false;
            }
            return new object[] { };
        }
        public override bool BeforeRun(params object[] arguments)
        {
            _needConnection = true;
            return true;
        }
    }
}

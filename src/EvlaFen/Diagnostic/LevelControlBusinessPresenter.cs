/*
 * Decides from panel state whether the device monitoring service should run, pause or stop. A
 * "LevelControlSelected" request and the synchronized-attribute handler both go through
 * ActivateMonitoringService. The active-tab handler repeats the same test. The test checks Online
 * and compares the active tab with "MonitoringTabPage". Starting runs a synchronous launcher
 * service through deviceBrk, while pause and resume go through the kernel services manager for the
 * asynchronous loop service. ServiceState is shared by all these paths and picks the next step:
 * only Undefined starts, and only Paused resumes.
 */
using System;
using System.Collections.Generic;
using CommonDtmPresenter.Common;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;
using CommonDtmShared.Common;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Groups;

namespace EvlaFen.Diagnostic
{
    public partial class LevelControlBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string connectedAttPath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string ActiveTabPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
        /// <summary>
        /// Value of the active-tab attribute meaning the monitoring page is shown; the comparison
        /// is ordinal and case-sensitive.
        /// </summary>
        private const string DisplayTab = "MonitoringTabPage";
        private IAttribute _synchronizedAttribute;
        private const string DeviceParametersModel = "DeviceParameters";
        private const string MonitoringGroupPath = "MDL#DeviceParameters|GRP#V2_MenuAppParameters";
        private IAttribute connectedAtt;
        private IAttribute activeTab;
        /// <summary>
        /// Launcher is run as a synchronous device service, while ServiceLoop is paused and resumed
        /// as an asynchronous one.
        /// </summary>
        private const string ServiceLauncherName = "SketchViewMonitoringServiceLauncher";
        private const string ServiceLoop = "SketchViewMonitoringService";
        private const string DataSourceDataset = "DATA_SOURCE_DATASET";

        private Dictionary<string, Dictionary<string, IParameter>> MonitoringParamGrpDict = new Dictionary<string, Dictionary<string, IParameter>>();
        private RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrk;
        protected MonitoringParamServiceState ServiceState { get; set; } 

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Only SetInfoRqst with this InfoId is handled here; every other request goes to the
            // base presenter.
            if (request is SetInfoRqst && (request as SetInfoRqst).InfoId == "LevelControlSelected")
            {
                SetInfoRsp response = new SetInfoRsp(panelId);
                response.InfoId = "LevelControlSelected";
                // The value is compared through ToString, so a boolean true ("True") or the string
                // "True" activates; any other value, including "true", pauses.
                if ((request as SetInfoRqst).Value.ToString() == "True")
                {
                    ActivateMonitoringService();
                }
                else
                {
                    // Pausing runs on a new thread through the object overload, so the response
                    // returns without waiting for the services manager.
                    new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(PauseMonitoringService)).Start();
                }
                return response;
            }
            return base.TreatCurrentRequest(request);
        }
        /// <summary>
        /// Handler with (sender, attribute) signature for active-tab changes. Unlike
        /// ActivateMonitoringService, it does nothing while offline instead of stopping, and it
        /// pauses on a separate thread.
        /// </summary>
        private void activeTab_ValueChanged(object sender, IAttribute attribute)
        {
            if (Online)
            {
                if (activeTab != null)
                {
                    if (string.Equals(activeTab.AsString(), DisplayTab))
                    {
                        // A Started or Stopped state matches neither branch, so showing the tab
                        // again leaves it as is.
                        if (ServiceState == MonitoringParamServiceState.Undefined)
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
                        new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(PauseMonitoringService)).Start();
                    }
                }
            }
        }

        private void SynchroAttributeValueChanged(object sender,IAttribute attribute)
        {
            ActivateMonitoringService();
        }

        /// <summary>
        /// Shared decision path: does nothing while activeTab is null; offline leads to Stop, and a
        /// hidden tab pauses on the calling thread.
        /// </summary>
        private void ActivateMonitoringService()
        {
            if (activeTab != null)
            {
                if (Online)
                {
                    if (string.Equals(activeTab.AsString(), DisplayTab))
                    {
                        if (ServiceState == MonitoringParamServiceState.Undefined)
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
                        PauseMonitoringService();
                }
                }
                else
                {
                    StopMonitoringService();
                }
            }
        }

        /// <summary>
        /// False when a connection attribute exists and is not "ONLINE". If that attribute is null,
        /// the result rests only on the synchronized attribute being exactly "YES". Example:
        /// connectedAtt null and synchronized "YES" gives true.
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

        /// <summary>
        /// ServiceState becomes Started only when the launcher returns an array whose first element
        /// is boolean true. Otherwise the state is left unchanged, so a later activation from
        /// Undefined tries again.
        /// </summary>
        private void StartMonitoringService()
        {
            if (deviceBrk != null && deviceBrk.SynchronousServiceExists(ServiceLauncherName))
            {
                var ret = deviceBrk.ExecuteSynchronousDeviceService(ServiceLauncherName);
                if (ret != null && ret.Length > 0 && ret[0] is bool && ((bool)ret[0]) == true)
                {
                    ServiceState = MonitoringParamServiceState.Started;
                }
            }
        }
        /// <summary>
        /// Only records Stopped; no device or kernel service is called, and later activations
        /// neither start nor resume from this state.
        /// </summary>
        private void StopMonitoringService()
        {
            ServiceState = MonitoringParamServiceState.Stopped;
        }
        /// <summary>
        /// Adapter for ParameterizedThreadStart; the state argument is ignored.
        /// </summary>
        private void PauseMonitoringService(object state)
        {
            PauseMonitoringService();
        }
        /// <summary>
        /// The state moves to Paused only if the services manager reports success, and nothing
        /// happens when the loop service does not exist.
        /// </summary>
        protected virtual void PauseMonitoringService()
        {
            if (deviceBrk != null && deviceBrk.AsynchronousServiceExists(ServiceLoop))
            {
                ServiceState = kernel.ServicesManager.Pause(ServiceLoop) ? MonitoringParamServiceState.Paused : ServiceState;
            }
        }
        /// <summary>
        /// A failed Continue keeps the previous state, so a Paused service stays Paused and can be
        /// resumed on the next activation.
        /// </summary>
        protected virtual void ContinueMonitoringService()
        {
            if (deviceBrk != null && deviceBrk.AsynchronousServiceExists(ServiceLoop))
            {
                ServiceState = kernel.ServicesManager.Continue(ServiceLoop) ? MonitoringParamServiceState.Started : ServiceState;
            }
        }
    }
}

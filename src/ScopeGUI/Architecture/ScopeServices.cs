/*
 * Drives one acquisition from start to end through four synchronous services of the device brick
 * that the kernel finds by element id. StartAcquisition builds the interface view, resets the
 * acquisition state and runs the start service. If the start is accepted, the data service is
 * initialised once and a thread-pool timer calls OnPoll every pollingPeriod milliseconds; each
 * call runs one data cycle and copies the state the service asked for into the current state. The
 * acquisition ends from OnPoll, on STOPPED or a second READY, or from StopAcquisition; both routes
 * go through Finish, which ends the data service and returns the state and the enable events to
 * idle. cycleLock keeps a data cycle and the stop service from overlapping, and a non-null
 * pollTimer marks the acquisition as running.
 */
using System;
using System.Diagnostics;
using System.Threading;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;
using ScopeCommon;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Runs acquisitions through the drive's scope services: "DeviceConfigureScope",
    /// "DeviceStartAcquisition", then "DeviceGetScopeData" on a timer until the recording is
    /// READY or stopped, and "DeviceStopAcquisition". The services read and write the scope data
    /// model through a ScopeInterfaceAttributes view; after each cycle the state they ask for
    /// (ScopeStateNew) becomes the current state.
    /// </summary>
    public class ScopeServices : IScopeServices, IDisposable
    {
        public const string ConfigureServiceId = "DeviceConfigureScope";
        public const string StartServiceId = "DeviceStartAcquisition";
        public const string GetDataServiceId = "DeviceGetScopeData";
        public const string StopServiceId = "DeviceStopAcquisition";

        private readonly IKernel kernel;
        private readonly IParametersManagerPort scopeParameter;
        private readonly ServiceManager servicesManager;
        private readonly string deviceElementId;
        private readonly object cycleLock = new object();
        /// <summary>
        /// Set only by StartAcquisition and cleared before disposal on every exit path, so a tick
        /// already queued sees null and returns early.
        /// </summary>
        private Timer pollTimer;
        private ScopeInterfaceAttributes interfaceAttributes;
        /// <summary>
        /// Timer due time and period, in milliseconds.
        /// </summary>
        private int pollingPeriod = 100;
        /// <summary>
        /// True only when the data service's own init succeeded; Finish checks it so the service is
        /// ended once.
        /// </summary>
        private bool pollingInitialized;

        public ScopeServices(IKernel kernel, IParametersManagerPort scopeParameter, ServiceManager servicesManager, string deviceElementId)
        {
            this.kernel = kernel;
            this.scopeParameter = scopeParameter;
            this.servicesManager = servicesManager;
            this.deviceElementId = deviceElementId;
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event EventHandler<ScopeStateEnableEventArgs> ScopeConfigureEnable = (s, e) => { };

        public event EventHandler<ScopeStateEnableEventArgs> ScopeForceTriggerStartEnable = (s, e) => { };

        public event EventHandler<ScopeStateEnableEventArgs> ScopeStartEnable = (s, e) => { };

        public event EventHandler<ScopeStateEnableEventArgs> ScopeStopEnable = (s, e) => { };

        public event EventHandler<PrepareToExecuteEventArgs> PrepareToExecute = (s, e) => { };

        public event EventHandler<ScopeStateEnableEventArgs> ProcessKeepTrace = (s, e) => { };

        public bool IsRunning
        {
            get { return this.pollTimer != null; }
        }

        private ScopeAcquisition Acquisition
        {
            get
            {
                // Looked up on each use, so the acquisition always comes from the configuration
                // service as it is now.
                IScopeConfiguration configuration = this.servicesManager.GetService<IScopeConfiguration>();
                return configuration != null ? configuration.Acquisition : null;
            }
        }

        private IDeviceBrick Device
        {
            // Looked up by element id on every call; null without a kernel.
            get { return this.kernel != null ? this.kernel.ElementsProvider.GetElement<IDeviceBrick>(this.deviceElementId) : null; }
        }

        /// <summary>
        /// Sends the current configuration to the device.
        /// </summary>
        public void ConfigureScope()
        {
            ScopeAcquisition acquisition = this.Acquisition;
            if (acquisition != null)
            {
                // Marked even while running; in that case the configure service is not run here.
                acquisition.ScopeConfigChanged = true;
            }

            if (this.IsRunning)
            {
                return;
            }

            // Configure is disabled on screen for the duration of the call and enabled again
            // afterwards.
            this.ScopeConfigureEnable(this, new ScopeStateEnableEventArgs(false));
            this.Execute(ConfigureServiceId);
            this.ScopeConfigureEnable(this, new ScopeStateEnableEventArgs(true));
        }

        /// <summary>
        /// Tells the screen an acquisition is about to start (keep-trace rotation, settings copy).
        /// </summary>
        public void PrepareStartAcquisition()
        {
            // Subscribers first get the start service id, then whether traces are kept; a missing
            // configuration counts as not keeping them.
            this.PrepareToExecute(this, new PrepareToExecuteEventArgs(StartServiceId));
            IScopeConfiguration configuration = this.servicesManager.GetService<IScopeConfiguration>();
            this.ProcessKeepTrace(this, new ScopeStateEnableEventArgs(configuration != null && configuration.KeepTrace));
        }

        public void StartAcquisition()
        {
            ScopeAcquisition acquisition = this.Acquisition;
            // Nothing happens without an acquisition object or while a timer is already polling.
            if (acquisition == null || this.IsRunning)
            {
                return;
            }

            // Rebuilt at every start so the services work on the model as it is now.
            this.interfaceAttributes = ScopeInterfaceBuilder.Build(this.scopeParameter);
            acquisition.RemainingTime = 100;
            // The current state is saved as last before new and current are both set to WAITING,
            // so the first cycle starts with no pending change.
            acquisition.ScopeStateLast = acquisition.ScopeStateCurrent;
            acquisition.ScopeStateNew = ScopeStates.WAITING;
            acquisition.ScopeStateCurrent = ScopeStates.WAITING;
            acquisition.Run = true;
            acquisition.StartEnable = false;
            acquisition.StopEnable = true;
            this.ScopeStartEnable(this, new ScopeStateEnableEventArgs(false));
            this.ScopeStopEnable(this, new ScopeStateEnableEventArgs(true));
            this.ScopeForceTriggerStartEnable(this, new ScopeStateEnableEventArgs(true));
            this.ScopeConfigureEnable(this, new ScopeStateEnableEventArgs(false));

            object[] started = this.Execute(StartServiceId);
            // Only an explicit false as first result counts as refused; a null or empty result, or
            // a device without the service, goes on to polling. A string in the second element
            // becomes the status.
            if (started != null && started.Length > 0 && started[0] is bool && !(bool)started[0])
            {
                acquisition.Status = started.Length > 1 ? started[1] as string : null;
                this.Finish();
                return;
            }

            // The data service keeps its acquisition state between cycles: it is initialised once
            // here, run at each cycle and ended when the acquisition ends.
            this.pollingInitialized = this.Init(GetDataServiceId);
            // First tick after one period, then one every period; ticks run on thread-pool
            // threads.
            this.pollTimer = new Timer(this.OnPoll, null, this.pollingPeriod, this.pollingPeriod);
        }

        public void StopAcquisition()
        {
            Timer timer = this.pollTimer;
            // Cleared first: IsRunning turns false at once, and any cycle that gets the lock
            // afterwards returns without running.
            this.pollTimer = null;
            if (timer != null)
            {
                timer.Dispose();
            }

            // A running poll cycle may be handing states to the screen on this thread: keep its messages flowing.
            while (!Monitor.TryEnter(this.cycleLock, 20))
            {
                System.Windows.Forms.Application.DoEvents();
            }

            try
            {
                // Run while holding the lock so no data cycle overlaps the stop service.
                this.Execute(StopServiceId);
            }
            finally
            {
                Monitor.Exit(this.cycleLock);
            }

            // Runs after the lock is released; ends the data service and resets the states.
            this.Finish();
        }

        /// <summary>
        /// Triggers the running acquisition now.
        /// </summary>
        public void ForceTriggerStart()
        {
            ScopeAcquisition acquisition = this.Acquisition;
            if (acquisition != null && this.IsRunning)
            {
                // Only the requested state changes here; after the next data cycle OnPoll makes it
                // current unless the service asks for another, and the button stays disabled until
                // Finish.
                acquisition.ScopeStateNew = ScopeStates.TRIGGERING;
                this.ScopeForceTriggerStartEnable(this, new ScopeStateEnableEventArgs(false));
            }
        }

        public void Dispose()
        {
            // Only the timer is stopped; neither the stop service nor Finish runs.
            Timer timer = this.pollTimer;
            this.pollTimer = null;
            if (timer != null)
            {
                timer.Dispose();
            }
        }

        private void OnPoll(object state)
        {
            // A tick that finds the previous cycle or StopAcquisition holding the lock is skipped
            // rather than queued behind it.
            if (!Monitor.TryEnter(this.cycleLock))
            {
                return;
            }

            try
            {
                // StopAcquisition or an earlier cycle may have ended polling after this tick was
                // queued.
                if (this.pollTimer == null)
                {
                    return;
                }

                ScopeAcquisition acquisition = this.Acquisition;
                // READY gets one more cycle: the fast scope fetches the drive's record then, and asks for STOPPED.
                bool ready = acquisition != null && acquisition.ScopeStateCurrent == ScopeStates.READY;
                // Without an initialised data service, Run falls back to a full init, run and end
                // for this one cycle.
                this.Run(GetDataServiceId);
                if (acquisition == null)
                {
                    return;
                }

                ScopeStates asked = acquisition.ScopeStateNew;
                // A change is recorded only when the asked state differs, so ScopeStateLast keeps
                // the state from before the last real change.
                if (asked != acquisition.ScopeStateCurrent)
                {
                    acquisition.ScopeStateLast = acquisition.ScopeStateCurrent;
                    acquisition.ScopeStateCurrent = asked;
                }

                // Trace: cycle 1 asks READY while ready is false, so READY becomes current and
                // polling goes on; cycle 2 starts with ready true and stops if the service asks
                // READY again. STOPPED ends polling at once.
                if ((asked == ScopeStates.READY && ready) || asked == ScopeStates.STOPPED)
                {
                    Timer timer = this.pollTimer;
                    this.pollTimer = null;
                    if (timer != null)
                    {
                        timer.Dispose();
                    }

                    // Here Finish runs on the timer thread, inside the lock, and raises the enable
                    // events from that thread.
                    this.Finish();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(typeof(ScopeServices).FullName + "::OnPoll()::" + ex.Message);
            }
            finally
            {
                Monitor.Exit(this.cycleLock);
            }
        }

        private void Finish()
        {
            if (this.pollingInitialized)
            {
                // Cleared before ending, so a second Finish does not end the service twice.
                this.pollingInitialized = false;
                this.End(GetDataServiceId);
            }

            ScopeAcquisition acquisition = this.Acquisition;
            if (acquisition != null)
            {
                acquisition.Run = false;
                acquisition.ScopeStateLast = acquisition.ScopeStateCurrent;
                // New and current both become STOPPED, so no pending change is left for a later
                // start.
                acquisition.ScopeStateNew = ScopeStates.STOPPED;
                acquisition.ScopeStateCurrent = ScopeStates.STOPPED;
                acquisition.StartEnable = true;
                acquisition.StopEnable = false;
            }

            this.ScopeStartEnable(this, new ScopeStateEnableEventArgs(true));
            this.ScopeStopEnable(this, new ScopeStateEnableEventArgs(false));
            this.ScopeForceTriggerStartEnable(this, new ScopeStateEnableEventArgs(false));
            this.ScopeConfigureEnable(this, new ScopeStateEnableEventArgs(true));
        }

        private bool Init(string serviceId)
        {
            IDeviceBrick device = this.Device;
            // False when the device or the service is missing or init throws; Run then uses
            // Execute for every cycle.
            if (device == null || !device.SynchronousServiceExists(serviceId))
            {
                return false;
            }

            try
            {
                return device.InitSynchronousDeviceService(serviceId, this.interfaceAttributes);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(typeof(ScopeServices).FullName + "::Init(" + serviceId + ")::" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// One cycle of an initialised service (a plain run when it could not be initialised).
        /// </summary>
        private object[] Run(string serviceId)
        {
            IDeviceBrick device = this.Device;
            if (!this.pollingInitialized || device == null)
            {
                // Execute returns null when the device is missing, so a cycle with no device does
                // nothing.
                return this.Execute(serviceId);
            }

            try
            {
                return device.ExecuteSynchronousDeviceService(serviceId, this.interfaceAttributes);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(typeof(ScopeServices).FullName + "::Run(" + serviceId + ")::" + ex.Message);
                // A failed cycle returns null, and OnPoll does not inspect the result.
                return null;
            }
        }

        private void End(string serviceId)
        {
            IDeviceBrick device = this.Device;
            if (device == null)
            {
                return;
            }

            try
            {
                device.EndSynchronousDeviceService(serviceId, this.interfaceAttributes);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(typeof(ScopeServices).FullName + "::End(" + serviceId + ")::" + ex.Message);
            }
        }

        private object[] Execute(string serviceId)
        {
            IDeviceBrick device = this.Device;
            // Null for a missing device or service; StartAcquisition then goes on as if the start
            // was accepted.
            if (device == null || !device.SynchronousServiceExists(serviceId))
            {
                return null;
            }

            if (this.interfaceAttributes == null)
            {
                // Built on first need, so ConfigureScope works before any acquisition has started.
                this.interfaceAttributes = ScopeInterfaceBuilder.Build(this.scopeParameter);
            }

            try
            {
                // A one-shot call: init, one run and end on the same view; an exception in any
                // step skips the rest, end included, and yields null.
                device.InitSynchronousDeviceService(serviceId, this.interfaceAttributes);
                object[] result = device.ExecuteSynchronousDeviceService(serviceId, this.interfaceAttributes);
                device.EndSynchronousDeviceService(serviceId, this.interfaceAttributes);
                return result;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(typeof(ScopeServices).FullName + "::Execute(" + serviceId + ")::" + ex.Message);
                return null;
            }
        }
    }
}

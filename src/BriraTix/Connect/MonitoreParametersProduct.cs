/*
 * Keeps a "Monitoring" service running on every sub-device of the owning device for as long as the
 * loop lives. BeforeRun sets a one-second step interval and initialises the service on each
 * sub-device that offers it. DoOneStep executes the service once per sub-device per step, and
 * AfterRun ends it on the same sub-devices. The loop stops itself as soon as any sub-device
 * answers with a bool false.
 */
using System;
using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;


namespace BriraTix.Connect
 {
    class MonitoreParametersProduct :AsynchronousServiceLoop
    {
        #region Constantes
        /// <summary>
        /// Id of the sub-device service; it has the same value as the loop's own id passed to the
        /// base constructor.
        /// </summary>
        private const string MonitoringSynchroServiceId = "Monitoring";
        private const string SubServiceId = "Monitoring";
        #endregion // Constantes

        #region attributes

        /// <summary>
        /// The owner kept as an IDeviceBrick so that its SubDevices and ProtocolsManager can be
        /// reached on each step.
        /// </summary>
        private readonly IDeviceBrick _systemDevice;
        #endregion attributes

        #region Constructors

        public MonitoreParametersProduct(IDeviceBrick serviceOwner)
            : base(SubServiceId, serviceOwner)
        {
            this._systemDevice = serviceOwner;
        }

        #endregion Constructors

        #region Service methodsistencies

        public override bool BeforeRun(params object[] arguments)
        {
            bool isInitilized = false;
            this.ChangeWaitTime(1000);

            if (this._systemDevice != null && this._systemDevice.SubDevices != null
                && this._systemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in this._systemDevice.SubDevices.Values)
                {
                    if (systemSubDevice.SynchronousServiceExists(MonitoringSynchroServiceId))
                    {
                        // Overwritten for each sub-device, so BeforeRun reports only the last
                        // sub-device that offers the service, or false when none does.
                        isInitilized = systemSubDevice.InitSynchronousDeviceService(MonitoringSynchroServiceId,
                                                                                    arguments);

                    }
                }
            }
            
            return isInitilized;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {

            #region call drive service after run
            if (this._systemDevice != null && this._systemDevice.SubDevices != null
              && this._systemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in this._systemDevice.SubDevices.Values)
                {
                    if (systemSubDevice.SynchronousServiceExists(MonitoringSynchroServiceId))
                    {
                        // Ended on every sub-device that offers the service, including any whose
                        // initialisation returned false.
                        systemSubDevice.EndSynchronousDeviceService(MonitoringSynchroServiceId, arguments);

                    }
                }
            }

            
            #endregion call drive service after run
            return (new object[] { });
        }

        #endregion Service methodsistencies


        #region Execute loop

        protected override void DoOneStep()
        {

            // The whole step is skipped while the protocols manager is in timeout or preparing to
            // release the link; the loop keeps running and tries again after its wait.
            if (this._systemDevice != null && this._systemDevice.SubDevices != null
                && this._systemDevice.SubDevices.Count>0 && !this._systemDevice.ProtocolsManager.IsInTimeout() &&
                !this._systemDevice.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress())
            {
                foreach (IDeviceBrick systemSubDevice in this._systemDevice.SubDevices.Values)
                {
                    // The release check is repeated for each sub-device, so a release that starts
                    // in the middle of a step prevents further calls in that step.
                    if (systemSubDevice.SynchronousServiceExists(MonitoringSynchroServiceId) && !this._systemDevice.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress())
                    {

                        object[] result = systemSubDevice.ExecuteSynchronousDeviceService(MonitoringSynchroServiceId, new object[] { });
                        // Null answers, answers with more than one entry and answers with a null
                        // first entry are ignored. Only a bool false calls Stop, and the remaining
                        // sub-devices still run in this step.
                        if (result != null && result.Length == 1 && result[0]!=null)
                        {
                            try
                            {
                                if(result[0] is bool && ! (bool) result[0])
                                    this.Stop();
                            }
                            catch (InvalidCastException )
                            {
                               throw;
                            }
                        }
                    }
                }
            }
        
        

        }
        #endregion Execute loop
    }
}

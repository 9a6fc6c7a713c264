namespace CommonDtmFunctions.Autotune
{
    #region References

    using System;
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using CommonDtmFunctions.Properties;
    using CommonDtmShared.Common;
    using CommonDtmShared.PanelBuilder;
    using static CommonDtmShared.Services.CommParameterEnums;
    using DD.FM.Architecture;
    using RENLAVO.SysDev.Architecture;
    using RENLAVO.SysDev.Device;
    using FM = DD.FM;
    using ParametersManager.Architecture;
    using ParametersManager.Services;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    #endregion

    /// <summary>
    /// Class that represents the service used to launch Autotune.
    /// Service unique identifier : AutotuneLauncher
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultServiceAttribute(true)]
    public class AutotuneLauncher : AsynchronousServiceSingle
    {
        private const string SERVICE_ID = "AutotuneLauncher";

        /// <summary>
        /// Represents the device.
        /// </summary>
        private readonly DeviceBrick device;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutotuneLauncher"/> class.
        /// </summary>
        /// <param name="serviceOwner">Owner of the service.</param>
        public AutotuneLauncher(IServiceOwner serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
            // The cast throws if the owner is not a DeviceBrick.
            this.device = (DeviceBrick)serviceOwner;
        }

        /// <summary>
        /// Represents the method to execute before <see cref="Service.OnRun(object[])" /> method.
        /// </summary>
        /// <param name="arguments">Arguments to pass as parameters.</param>
        /// <returns>Result of the method.</returns>
        public override bool BeforeRun(params object[] arguments)
        {
            return true;
        }

        /// <summary>
        /// Represents the method to execute after <see cref="Service.OnRun(object[])"/> method.
        /// </summary>
        /// <param name="interupted">If set to <c>true</c> [interupted].</param>
        /// <param name="arguments">The array of parameters.</param>
        /// <returns>
        /// Array of result of launching service.
        /// </returns>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
           // Always true, whatever the autotune result.
           return new object[] { true };
        }

        /// <summary>
        /// Represents the method running the service.
        /// </summary>
        /// <param name="arguments">Array of arguments to pass to service.</param>
        protected override void OnRun(params object[] arguments)
        {
            // The result of LaunchAutotune is ignored, so a failed launch does not change the
            // service outcome.
            this.LaunchAutotune(this.device);
        }

        /// <summary>
        /// Launches the autotune by calling the service AutotuneManager.
        /// </summary>
        /// <param name="deviceBrick">The device brick.</param>
        /// <returns>Success or failure</returns>
        private bool LaunchAutotune(DeviceBrick deviceBrick)
        {
            // Defaults to true, so a device without AutotuneManager counts as success.
            object[] result = new object[] { true };
            //Calls the ServiceFunction which converts the input value for Autotune
            if (device.SynchronousServiceExists("AutotuneManager"))
            {
                // The argument false asks AutotuneManager to run the autotune; the clear service
                // passes true to the same service.
                result = (object[])device.ExecuteSynchronousDeviceService("AutotuneManager", false);

            }
            // The cast assumes AutotuneManager returns an array whose first item is a bool.
            return (bool)result[0];

        }
    }
}

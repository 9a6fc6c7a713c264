namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// This service handle the device visual localization command.
    /// </summary>
    public class LanratraDeviceVisualLocalizationService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "DeviceVisualLocalizationCommandService";

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraDeviceVisualLocalizationService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner
        /// </param>
        public LanratraDeviceVisualLocalizationService(IArchitectureElement serviceOwner) :
            base(ServiceId, serviceOwner)
        {
        }

        /// <summary>
        /// Execute the service
        /// </summary>
        /// <param name="arguments">
        /// Arguments (not used).
        /// </param>
        /// <returns>
        /// object[1] - bool: service execution result
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = new object[] { false };

            // The check uses ProtocolManager, but the call below uses ProtocolsManager.
            if (this.systemDevice != null && this.systemDevice.ProtocolManager != null)
            {
                // ServiceExecution
                object[] parameters = new object[0];

                // Called with an empty parameter array, not null.
                object[] returnedValues = this.systemDevice.ProtocolsManager.ExecuteCommunicationService("DeviceVisualLocalization", parameters);

                // A null or empty reply leaves the result at false.
                if (returnedValues != null && returnedValues.Length > 0)
                {
                    // SimplyReturnStatus : no need to have its result
                    // The communication service has been executed with success
                    if ((bool)returnedValues[0])
                    {
                        result[0] = true;
                    }
                }
            }

            return result;
        }
    }
}

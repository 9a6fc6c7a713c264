/*
 * Reads one drive parameter through the system device's protocol manager and reports whether bit
 * 0x10 of its value is set. The constructor resolves the owning device brick and its parent system
 * device brick. DoExecute reads only when the protocol manager is neither in timeout nor preparing
 * to release communication. It always returns a two-element array: a success flag, then the
 * running flag.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;

namespace CommonDtmFunctions.MotorRunningStatus
{
    /// <summary>
    /// Service to know the motor running status
    /// </summary>
    internal class CheckMotorRunningStatusService : SynchronousService
    {
        #region Constants

        private const string ServiceId = "CheckMotorRunningStatusService";

        #endregion

        #region Atributes

        private readonly IDeviceBrick deviceBrick;
        private readonly SystemDeviceBrick systemDeviceBrick;

        /// <summary>
        /// Passed to the "ReadParamsNonCons" communication service; the first value of the reply is
        /// decoded in DoExecute.
        /// </summary>
        readonly ushort EtiParameterAddress = 3206;   // ETI parameter address

        #endregion

        #region constructor

        public CheckMotorRunningStatusService(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            // The owner must be a DeviceBrick, otherwise construction throws InvalidCastException.
            deviceBrick = (DeviceBrick)serviceOwner;
            // A null parent casts to null and is caught by the null check in DoExecute; a parent
            // of another type throws here.
            systemDeviceBrick = (SystemDeviceBrick)deviceBrick.ParentDevice;
        }

        #endregion

        #region implementation

        /// <summary>
        /// Reads the ETI parameter to determine if the motor is running
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            bool success = true;
            bool isMotorRunning = false;
            try
            {
                // When this guard fails no read happens and the result is {true, false}, so a
                // caller cannot tell "skipped" from "not running".
                if (systemDeviceBrick != null &&
                    !systemDeviceBrick.ProtocolsManager.IsInTimeout() &&
                    !systemDeviceBrick.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress())
                {
                    var result = systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", EtiParameterAddress);
                    // The reply must hold a true bool at index 0 and a ReadParamResult array at
                    // index 1; any other shape leaves isMotorRunning false.
                    if (result != null && result.Length > 1 && result[0] is bool && (bool)result[0])
                    {
                        ReadParamResult param = ((ReadParamResult[])result[1])[0];
                        // Example: value 0x0013 & 0x10 = 0x10, so running; value 0x0003 & 0x10 =
                        // 0, so not running.
                        isMotorRunning = ((((ushort)param.value) & 0x10) != 0);
                    }
                }
            }
            catch (System.Exception)
            {
                // A failed cast or an exception from the communication call gives {false, false},
                // because the running flag is set only as the last step.
                success = false;
            }
            return new object[] { success, isMotorRunning };
        }

        #endregion

    }
}

/*
 * Reads a drive parameter through the system device's protocols manager until it has two
 * successful reads or three failed ones, and returns the outcome of the final read as a
 * one-element array.
 */
using ArchitectureLayer.Services;
using CommonDtmShared.PanelBuilder;
using RENLAVO.SysDev.Architecture;
using System;

namespace CommonDtmFunctions.DeviceReadyToConnect
{
    public class DeviceReadyToConnectService : SynchronousService
    {
        private const string ServiceId = "DeviceReadyToConnectService";
        /// <summary>
        /// Address passed to the "ReadParamsNonCons" communication service on each attempt.
        /// </summary>
        private const ushort HmisParameterAddress = 3240;

        private IDeviceBrick deviceBrick;
        private SystemDeviceBrick systemDeviceBrick;

        public DeviceReadyToConnectService(IServiceOwner serviceOwner) : base(ServiceId, serviceOwner)
        {
            this.deviceBrick = (DeviceBrick)serviceOwner;
            // Parent of the owning device; when it is null the loop ends at once and the result
            // stays false.
            this.systemDeviceBrick = (SystemDeviceBrick)this.deviceBrick.ParentDevice;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool result = false;
            int errNbrRetries = 0, retries = 0;
            try
            {
                do
                {
                    // If the system device is null or a release is in progress, the loop ends
                    // and the result is that of the last read, if any.
                    if (systemDeviceBrick != null && !systemDeviceBrick.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress())
                    {
                        // Reads the HMIS parameter 3240
                        object[] resultFromDrive = systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", HmisParameterAddress);
                        // Success needs at least two elements with a true bool first; a null or
                        // shorter reply counts as a failure.
                        if (resultFromDrive != null && resultFromDrive.Length > 1 && resultFromDrive[0] is bool && (bool)resultFromDrive[0])
                        {
                            ++errNbrRetries;
                            result = true;
                        }
                        else
                        {
                            ++retries;
                            result = false;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (errNbrRetries != 2 && retries != 3);                
            }
            catch (Exception)
            {
                // An exception from any read gives false, whatever the earlier reads returned.
                result = false;
                
            }
            return new object[] { result };
        }        
    }
}

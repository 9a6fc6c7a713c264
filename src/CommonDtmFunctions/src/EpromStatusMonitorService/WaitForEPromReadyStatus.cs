/*
 * Polls the drive's EEPS parameter until its value shows that the EEPROM status is known, then
 * returns the outcome as a one-element object array. DoExecute resolves the EEPS attribute that
 * holds the Modbus address and then calls CheckEpromReadyStatus up to 40 times, with 500 ms
 * pauses. CheckEpromReadyStatus reads the parameter through the protocols manager and reports back
 * in two ways: its return value says whether to keep polling, and the ref flag says whether the
 * last read succeeded.
 */
using System;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using CommonDtmShared.Common;
using ParametersManager.Architecture;
using System.Threading;
using System.Windows.Forms;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Configurations;

namespace CommonDtmFunctions.src.EpromStatusMonitorService
{
    public class WaitForEPromReadyStatus : SynchronousService
    {
        private const string serviceId = "WaitForEPromReadyStatus";
        private const string modelPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string mbAddress = "mbAddress";
        protected const string ReadParamsNonCons = "ReadParamsNonCons";

        private readonly IDeviceBrick deviceBrick;
        private readonly DeviceBrick systemDeviceBrick;
        /// <summary>
        /// Auto Reset Event for Timer
        /// </summary>
        private AutoResetEvent CounterDelay;

        /// <summary>
        /// Counts zero readings; it is reset to 0 at the start of each DoExecute and by any nonzero
        /// reading.
        /// </summary>
        private int eepsValueReadCount;

        public WaitForEPromReadyStatus(IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = serviceOwner;
            systemDeviceBrick = CommonExtensions.GetRootDevice(serviceOwner) as DeviceBrick;
            // Created unsignalled, so WaitOne below always waits out the full 500 ms timeout.
            CounterDelay = new AutoResetEvent(false);

        }

        /// <summary>
        /// Reads the EEPS value from the drive repeatedly until the EEPROM status is known
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            bool isEpromReady = true;
            eepsValueReadCount = 0;
            if (deviceBrick != null)
            {
                ParametersManagerBrick pm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(deviceBrick.Kernel.DomainId + modelPath);

                // Each lookup is null-conditional; a missing element leaves the attribute null,
                // and every check then fails without reaching the drive.
                IModel model = pm?.GetModel("DeviceParameters");
                IConfiguration config = model?.GetConfiguration(Constants.ConfigurationType.RAM);
                IParameter eepsParam = config?.GetParameter("EEPS");
                IAttribute eepsMbAddressAttrib = eepsParam?.GetAttribute(mbAddress);

                // Forty rounds of 500 ms give roughly 20 seconds at most.
                for (int count = 1; count <= 40/*Max wait time = ~20sec */; count++)
                {
                    // A round in which the protocol is in timeout is skipped without waiting, so
                    // the loop can end well before 20 seconds with isEpromReady unchanged.
                    if (!deviceBrick.ProtocolsManager.IsInTimeout())
                    {
                        // The loop stops as soon as the check reports that no further polling is
                        // needed.
                        if (CheckEpromReadyStatus(eepsMbAddressAttrib, ref isEpromReady))
                        {
                            break;
                        }
                        CounterDelay.WaitOne(500);
                    }
                }
            }
            // The caller gets the ready flag as set by the last check, or true when no check ran.
            return (new object[] { isEpromReady });
        }

        private bool CheckEpromReadyStatus(IAttribute eepsMbAddressAttrib, ref bool isNotInError)
        {
            uint eepsValue = 0xFFFFFFFF;
            ushort mbAddres = 0;

            bool eepromValueNotFound = true;
            // Cleared first so that any failed or thrown read reports an error state to the
            // caller.
            isNotInError = false;

            try
            {
                // A missing or non-numeric address skips the read, so this round reports "not
                // found" and polling continues.
                if (eepsMbAddressAttrib != null && ushort.TryParse(eepsMbAddressAttrib.AsString(), out mbAddres))
                {
                    object[] inputArgs = { mbAddres };
                    var res = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, inputArgs);
                    if (res != null && res.Length == 2 && res[0] is bool)
                    {
                        var parameterRead = (ReadParamResult[])res[1];
                        if (parameterRead != null)
                        {
                            var paramRes = parameterRead[0];
                            if (paramRes.result == eReadWriteParam.DONE)
                            {
                                // When parsing fails the value becomes 0, so it is handled like a
                                // zero reading.
                                uint.TryParse(paramRes.value.ToString(), out eepsValue);
                                // A nonzero value ends polling. A zero value also ends polling
                                // while the counter is at most 3; since DoExecute resets the
                                // counter and breaks on the first false, the first zero reading
                                // ends the wait.
                                if (eepsValue != 0)
                                {
                                    eepsValueReadCount = 0;
                                    eepromValueNotFound = false;
                                }
                                else if (eepsValueReadCount <= 3)
                                {
                                    eepromValueNotFound = false;
                                    eepsValueReadCount++;
                                }
                                // Set for any completed read, zero or not, so the caller sees
                                // success.
                                isNotInError = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //This exception is swallowed intentionally, since DTM will not be GUI thread
                //Also, primary reason is that DD mapping from un-plugged drive to a Live drive will consume some time, and this exception occurs
                //within necessary evil, hence swallowing the exception.
            }
            // True means keep polling; this is also the result after any exception or an
            // incomplete read.
            return eepromValueNotFound;
        }
    }
}

/*
 * Runs the IGBT test without a motor for a sketch-view panel by writing drive parameters through
 * the device brick's protocols manager. InitializePresenter looks up the device brick and the
 * synchronized attribute and subscribes to that attribute's changes. Each change is pushed to the
 * panel as a SetTestStatus event, and a GetTestStatus query returns the same online flag. A
 * perform-action request whose arguments are an IgbtWoMotorTestsInfo sets ModeParmAdd to TpValue,
 * then sends the PWM bit mask from GetPwmiVal if that write succeeded, and finally sets
 * ModeParmAdd back to OkValue. Every write goes through WriteDiagnosticCommand, which uses the
 * shared _writeParams map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using KernelInterfaces.Architecture;
using UIMessagesLibrary.UISpecificMessages;
using CalveRen;
using KernelInterfaces.Techno;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;
using UMessages = UIMessagesLibrary.UISpecificMessages;
using UIMessages = UIMessagesLibrary.UISpecificMessages;
using KTechnoIf = KernelInterfaces.Techno;
using DriveTransportTypes = DriveTransportServices.DriveTransportTypes;

namespace EvlaFen.Services.DriveAutoTest
{
    public class DATIgbtWithoutMotorPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Scratch map from address to write arguments that is handed to WriteParamsNonCons.
        /// WriteDiagnosticCommand adds one entry to it and clears it in its finally block, so
        /// between calls the map is empty and each write sends exactly one parameter.
        /// </summary>
        Dictionary<ushort, DriveTransportTypes.WriteParamArgs> _writeParams = new Dictionary<ushort, DriveTransportTypes.WriteParamArgs>();

        /// <summary>
        /// Drive addresses and values for the test sequence. ModeParmAdd gets TpValue before the
        /// PWM write and OkValue after it. PwmiParamAdd gets the mask from GetPwmiVal. DiacParmAdd
        /// is polled by CheckDiagnosticsCompletion, and Pwi1ParmAdd is read by
        /// ReadDiagnosticResult.
        /// </summary>
        private const ushort DiacParmAdd = 13702;
        private const ushort Pwi1ParmAdd = 13727;
        private const ushort ModeParmAdd = 1500;
        private const ushort OkValue = 20299;
        private const ushort TpValue = 21584;
        private const ushort PwmiParamAdd = 1521;
        /// <summary>
        /// Appended to the kernel domain id after a '#' separator to look up the device brick in
        /// InitializePresenter.
        /// </summary>
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        /// <summary>
        /// Total polling budget in milliseconds for CheckDiagnosticsCompletion. With the 100 ms
        /// pause between checks, this allows about 100 reads.
        /// </summary>
        private const int WaitTimeForDiagnosticCompletion = 10000;

        //OnLine-Offline
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// Only this exact, case-sensitive string counts as online. Any other value, such as "yes"
        /// or an empty string, is treated as offline.
        /// </summary>
        private const string SynchronizedAttributeEnumYes = "YES";
        /// <summary>
        /// Concatenated directly after the domain id, with no '#' inserted as there is for
        /// DeviceBrickPath, to find the parameters manager that holds the synchronized attribute.
        /// </summary>
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Subscribed to in InitializePresenter and unsubscribed from in ReleasePresenter, so both
        /// must use this same instance.
        /// </summary>
        IAttribute _synchronizedAttribute;

        private const int WaitTimeBetweenDiagnosticCompletionChecks = 100;

        /// <summary>
        /// Null when the element found is not an IDeviceBrick. Every drive access first checks for
        /// null and for a protocol timeout, so in that case writes report Nok and reads leave their
        /// input unchanged.
        /// </summary>
        RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;

        /// <summary>
        /// Releases presenter
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            // Detaches the handler added in InitializePresenter, so later online/offline changes
            // no longer raise HMI events from a released presenter. The null check covers a
            // release without a completed initialization.
            if (_synchronizedAttribute != null)
            {
                _synchronizedAttribute.ValueChanged -= SynchronizedAttributeValueChanged;
            }

            return base.ReleasePresenter();
        }

        /// <summary>
        /// Handles an online/offline notification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isOnlineAttributeEnabled = false;

            // A null attribute is reported to the panel as offline.
            if (attribute != null)
            {
                isOnlineAttributeEnabled = ((attribute.AsString() == SynchronizedAttributeEnumYes) ? (true) : (false));
            }

            // Pushes the new state as a SetTestStatus event. This is the push counterpart of the
            // GetTestStatus query answered by GetInfoIdValue.
            EventInfo eventInfo = new EventInfo(this.panelId);
            eventInfo.InfoId = "SetTestStatus";
            eventInfo.Value = isOnlineAttributeEnabled;
            NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
        }

        public override bool InitializePresenter(string id)
        {
            _deviceBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + "#" + DeviceBrickPath) as RENLAVO.SysDev.Architecture.IDeviceBrick;
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            // From here on, online/offline changes are forwarded to the panel. The base
            // initialization runs last, after both lookups.
            _synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Reads the attribute at query time rather than caching the last change event. A null
        /// attribute gives false.
        /// </summary>
        private bool IsOnline()
        {
            bool isOnline = false;

            if (_synchronizedAttribute != null)
            {
                isOnline = ((_synchronizedAttribute.AsString() == SynchronizedAttributeEnumYes) ? (true) : (false));

            }

            return isOnline;
        }

        
        /// <summary>
        /// Treats messages with requests
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            if (request != null)
            {
                // Case of a get info request
                if (request is GetInfoRqst)
                {
                    // The "IsPS3FDT" query goes to the base presenter. Every other info id,
                    // including unknown ones, goes to the override below.
                    if (((GetInfoRqst)request).InfoId != "IsPS3FDT")
                    {
                        response = GetInfoIdValue(((GetInfoRqst)request).InfoId);

                    }
                    else
                    {
                        response = base.GetInfoIdValue(((GetInfoRqst)request).InfoId);
                    }
                }
                // Case of a perform action request
                else if (request is PerformActionRqst)
                {
                    // Runs the whole test sequence synchronously on the calling thread. Request
                    // types other than these two, and a null request, get a null response.
                    response = ExecuteAction(((PerformActionRqst)request).ActionId, ((PerformActionRqst)request).Arguments);
                }
            }
            return response;
        }

        /// <summary>
        /// Gets infoId values and returns a GetInfoRsp response
        /// </summary>
        /// <param name="infoId">InfoId</param>
        /// <returns>GetInfoRsp</returns>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Null or empty ids give no response at all. Unknown ids still get a response carrying
            // the InfoId, but with Value left unset.
            if (String.IsNullOrEmpty(infoId))
                return null;

            GetInfoRsp response = new GetInfoRsp(this.panelId) { InfoId = infoId };

            switch (infoId)
            {
                case "GetTestStatus":
                    response.Value = this.IsOnline();
                    break;
            }

            return response;
        }

        /// <summary>
        /// Action execution
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            // Success stays false on every path. The outcome travels in Result as a
            // DiagnosticsInfo whose State is Ok or Nok.
            PerformActionRspExt response = new PerformActionRspExt(this.panelId) { Success = false };

            // Null arguments, or arguments of another type, skip all drive writes and return the
            // response without a Result.
            var igbtToTest = arguments as IgbtWoMotorTestsInfo;

            if(igbtToTest != null)
            {
                // The mode switch must succeed before the PWM mask is sent as a non-consecutive
                // write. Otherwise diagInfo keeps the Nok from this step.
                DiagnosticsInfo diagInfo = WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_WRITE, ModeParmAdd, TpValue);

                if(diagInfo.State == DiagnosticTestInfo.DiagnosticTestState.Ok)
                {
                    var pwmVal = GetPwmiVal(igbtToTest.IgbtToTest, igbtToTest.IsStop);
                    diagInfo = WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_NON_CONS_WRITE, PwmiParamAdd, pwmVal);
                }

                // Restores the mode to OkValue whether or not the earlier writes succeeded. Its
                // own status is discarded, so Result reports the mode-switch failure or the
                // outcome of the PWM write.
                WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_WRITE, ModeParmAdd, OkValue);

                response.Result = diagInfo;
            }

            return response;
        }

        /// <summary>
        /// Builds a five-bit mask. Bits 0 and 1 are always set, and bits 2 to 4 are driven by the
        /// button names; isStop returns 0 instead. For example, ["T1Btn", "T2Btn"] gives bits 0, 1
        /// and 4, which is 1 + 2 + 16 = 19. An empty list gives 3.
        /// </summary>
        private ushort GetPwmiVal(List<string> selectedIgbts, bool isStop)
        {
            if (isStop) return 0;
            BitArray pwmVal = new BitArray(5);
            pwmVal.SetAll(false);
            pwmVal[0] = true;
            pwmVal[1] = true; //enable bits even
            // Entries are applied in list order, and a later entry overrides an earlier one on the
            // shared bit. T1 then T4 leaves bit 2 set (7), while T4 then T1 clears it (3).
            // Unrecognized names are ignored.
            foreach(var selItem in selectedIgbts)
            {
                switch(selItem)
                {
                    case "T1Btn": pwmVal[2] = false; break;
                    case "T2Btn": pwmVal[4] = true; break;
                    case "T3Btn": pwmVal[3] = false; break;
                    case "T4Btn": pwmVal[2] = true; break;
                    case "T5Btn": pwmVal[4] = false; break;
                    case "T6Btn": pwmVal[3] = true; break;
                }
            }
            // CopyTo puts bit index 0 into the least significant bit of the byte, so the result
            // ranges from 3 to 31.
            byte[] retVal = new byte[1];
            pwmVal.CopyTo(retVal, 0);

            return retVal[0];
        }
        /// <summary>
        /// Reads Pwi1ParmAdd and stores the returned values, in order, as DiagnosticResult on the
        /// given object. It returns that same object, unchanged if the brick is missing, in
        /// timeout, or the read reports failure.
        /// </summary>
        private DiagnosticsInfo ReadDiagnosticResult(DiagnosticsInfo diagInfo)
        {
            if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
            {
                object[] results = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                    "ReadParamsNonCons", new object[] {Pwi1ParmAdd });

                if (results != null && results.Length == 2 && results[0] is bool && ((bool)results[0]) == true)
                {
                    DriveTransportTypes.ReadParamResult[] result = results[1] as DriveTransportTypes.ReadParamResult[];
                    if (result != null)
                    {
                        object[] commandParams = new object[2];
                        for (int index = 0; index < result.Length; index++)
                        {
                            commandParams[index] = result[index].value;
                        }
                        diagInfo.DiagnosticResult = commandParams;
                    }
                }
            }

            return diagInfo;
        }

        /// <summary>
        /// Sends a single parameter write and converts the reply into a new DiagnosticsInfo. State
        /// is Ok only if the reply's first element is true; a missing brick, a timeout, an
        /// unexpected reply shape or any exception gives Nok.
        /// </summary>
        private DiagnosticsInfo WriteDiagnosticCommand(DriveTransportTypes.eType type, ushort adress, ushort value)
        {
            var diagInfo = new DiagnosticsInfo();
            bool processStatus = false;

            try
            {

                // Add throws if the address is already present. The Clear in finally keeps the map
                // empty between sequential calls, and any exception is caught and ends as Nok.
                _writeParams.Add(adress, new DriveTransportTypes.WriteParamArgs { type = type, value = value});

                if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    object[] results = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                        "WriteParamsNonCons", new object[] { _writeParams });

                    // Requires exactly the reply shape [bool, eReadWriteParam[]]. Any other shape
                    // leaves processStatus false.
                    if (results != null && results.Length == 2 && results[0] is bool && results[1] is DriveTransportTypes.eReadWriteParam[])
                    {
                        processStatus = (bool)results[0];
                    }

                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs on success, failure and exception alike, so no entry carries over into the
                // next write and State is always assigned.
                _writeParams.Clear();
                diagInfo.State = processStatus
                    ? DiagnosticsInfo.DiagnosticTestState.Ok
                    : DiagnosticsInfo.DiagnosticTestState.Nok;
            }
            return diagInfo;
        }

        /// <summary>
        /// Polls DiacParmAdd every 100 ms until it reads 0, until a read reports failure, or until
        /// the 10000 ms budget runs out. It returns true only in the first case.
        /// </summary>
        private bool CheckDiagnosticsCompletion()
        {
            bool completed = false;
            int elaspedTime = WaitTimeForDiagnosticCompletion; // 10 sec wait time
            int waitTime = Environment.TickCount;
            do
            {
                if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    object[] results = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                        "ReadParamsNonCons", new object[] { DiacParmAdd});

                    if (results != null && results.Length == 2 && results[0] is bool)
                    {
                        if (((bool)results[0]) == false)
                        {
                            // A failed read ends polling at once with false, without waiting for
                            // the budget to run out.
                            break;
                        }

                        DriveTransportTypes.ReadParamResult[] result = results[1] as DriveTransportTypes.ReadParamResult[];
                        if (result != null)
                        {
                            if (result[0].value == 0)
                            {
                                completed = true;
                            }
                        }
                    }
                }

                // Holds the remaining budget, not the elapsed time. For example, 10000 - 10050 =
                // -50 ends the loop at the condition check.
                elaspedTime = WaitTimeForDiagnosticCompletion - (Environment.TickCount - waitTime);
                // The pause also happens on the final pass, so the total wait can exceed the
                // budget by up to one interval plus the last read.
                if (!completed) Thread.Sleep(WaitTimeBetweenDiagnosticCompletionChecks);
            } while (elaspedTime >= 0 && !completed);

            return completed;
        }

    }
}
